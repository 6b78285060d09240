/*
 * Mutable point whose X, Y and Z coordinates are doubles.
 */
namespace RaldaDor.CloudViewerAggregator.Entities
{
    public class Vertex
    {
        public double X { set; get; }
        public double Y { set; get; }
        public double Z { set; get; }
    }
}
