/*
 * Accepts status text through two separate write methods, system and dynamic.
 */
namespace RaldaDor.CloudViewerApplication.Interfaces
{
    public interface IStatusOutput
    {
        void WriteToSystemInfo(string text);
        void WriteToDynamicInfo(string text);
    }
}
