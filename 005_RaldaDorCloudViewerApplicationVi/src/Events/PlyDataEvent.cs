/*
 * Published after a cloud loads, carrying its shift plus the RefSys and GeoIdCode read from the
 * file metadata.
 */
using RaldaDor.ClouldViewerDomain.Entities;

namespace RaldaDor.CloudViewerApplication.Events
{
    public class PlyDataEvent
    {
        public CloudVertexShift VertextShift { get; set; }
        public string RefSys { get; set; }
        public string GeoIdCode { get; set; }
    }
}
