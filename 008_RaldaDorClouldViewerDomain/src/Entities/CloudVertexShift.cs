/*
 * Carries three double offsets, one per axis, and has no behaviour of its own.
 */
namespace RaldaDor.ClouldViewerDomain.Entities
{
    public class CloudVertexShift
    {
        public double XVertexShift { get; set; }
        public double YVertexShift { get; set; }
        public double ZVertexShift { get; set; }
    }
}
