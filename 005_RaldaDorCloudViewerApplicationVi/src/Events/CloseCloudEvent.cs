/*
 * Carries no data; published only after a close query was not cancelled.
 */
namespace RaldaDor.CloudViewerApplication.Events
{
    public class CloseCloudEvent
    {
    }
}
