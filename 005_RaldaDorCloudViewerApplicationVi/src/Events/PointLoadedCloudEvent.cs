/*
 * Carries no data; published after a cloud's points load successfully.
 */
namespace RaldaDor.CloudViewerApplication.Events
{
    public class PointLoadedCloudEvent
    {
    }
}
