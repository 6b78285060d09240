/*
 * Carries one Point3 world coordinate and no other data.
 */
using RaldaDor.ClouldViewerDomain.Entities;

namespace RaldaDor.CloudViewerApplication.Events
{
    public class ViewerCoordinateChangedEvent
    {
        public Point3 WorldCoordinate { get; set; }
    }
}
