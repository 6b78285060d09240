/*
 * Mutable RGB colour, one byte per channel, 0 to 255.
 */
namespace RaldaDor.CloudViewerAggregator.Entities
{
    public class VertexesColor
    {
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
    }
}
