/*
 * Carries no data; published by the Save command while a cloud is listed.
 */
namespace RaldaDor.CloudViewerApplication.Events
{
    public class SaveFileEvent
    {
    }
}
