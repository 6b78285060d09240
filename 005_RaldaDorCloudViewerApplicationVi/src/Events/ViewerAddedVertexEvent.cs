/*
 * Carries an array of Point3 vertexes and no other data.
 */
using RaldaDor.ClouldViewerDomain.Entities;

namespace RaldaDor.CloudViewerApplication.Events
{
    public class ViewerAddedVertexEvent
    {
        public Point3[] Vertexes { get; set; }
    }
}
