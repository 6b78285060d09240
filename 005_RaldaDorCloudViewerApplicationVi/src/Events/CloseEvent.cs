/*
 * Carries no data; the Exit command publishes it to request closing.
 */
namespace RaldaDor.CloudViewerApplication.Events
{
    public class CloseEvent
    {
    }
}
