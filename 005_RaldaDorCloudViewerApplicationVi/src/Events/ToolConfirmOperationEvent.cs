/*
 * Carries no data; subscribers react to the message type alone.
 */
namespace RaldaDor.CloudViewerApplication.Events
{
    public class ToolConfirmOperationEvent
    {
    }
}
