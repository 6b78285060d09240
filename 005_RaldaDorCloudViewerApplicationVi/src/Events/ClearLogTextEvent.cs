/*
 * Carries no data; ClearLogCommand in MainViewModel publishes it to clear the log.
 */
namespace RaldaDor.CloudViewerApplication.Events
{
    public class ClearLogTextEvent
    {
    }
}
