/*
 * Looks up a text by name; MainViewModel passes keys such as IdText.
 */
namespace RaldaDor.CloudViewerApplication.Interfaces
{
    public interface IResourceService
    {
        string GetString(string name);
    }
}
