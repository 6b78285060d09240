/*
 * Reports a new viewer shape, which MainViewModel lists and sends to the host with its vertexes
 * converted to real coordinates.
 */
using RaldaDor.ClouldViewerDomain.Entities;

namespace RaldaDor.CloudViewerApplication.Events
{
    public class GraphicObjCreatedEvent
    {
        public int Id { get; set; }
        public GraphicObj.GraphicObjType ObjectType { get; set; }
        public bool Activated { get; set; }
        public Point3[] Vertexes { get; set; }
        public GeometryColor Color { get; set; }
    }
}
