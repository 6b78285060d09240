/*
 * Carries no data; the Help command in MainViewModel publishes it.
 */
namespace RaldaDor.CloudViewerApplication.Events
{
    public class HelpEvent
    {
    }
}
