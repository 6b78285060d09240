/*
 * Carries a ToolDrawingConfiguration for subscribers and no other data.
 */
using RaldaDor.CloudViewerApplication.Entities;

namespace RaldaDor.CloudViewerApplication.Events
{
    public class ShowToolDrawingEvent
    {
        public ToolDrawingConfiguration Configuration { get; set; }
    }
}
