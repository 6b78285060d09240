/*
 * Carries the Save As target path; MainViewModel publishes it only for a non-empty name.
 */
namespace RaldaDor.CloudViewerApplication.Events
{
    public class SaveFileAsEvent
    {
        public string Filename { get; set; }
    }
}
