/*
 * Payload for PlyData messages: one shift per axis as doubles.
 */
namespace RaldaDor.CloudViewerAggregator.Dtos
{
    public class VertexShiftDto : Dto
    {
        public double XVertextShift { get; set; }
        public double YVertextShift { get; set; }
        public double ZVertextShift { get; set; }
    }
}
