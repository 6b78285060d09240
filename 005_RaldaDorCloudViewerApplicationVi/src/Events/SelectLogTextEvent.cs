/*
 * Carries the log text of the object just selected, matching its log entries.
 */
namespace RaldaDor.CloudViewerApplication.Events
{
    public class SelectLogTextEvent
    {
        public string TextToSelect { get; set; }
    }
}
