/*
 * Contract for reading a PLY file's three offsets and two metadata strings through ref parameters.
 */
namespace RaldaDor.Ply.Interfaces
{
    public interface IPlyFacade
    {
        void GetMetadata(string filePath, ref double xOffset, ref double yOffset, ref double zOffset, ref string refSys, ref string geoIdCode);
    }
}
