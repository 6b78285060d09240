/*
 * Groups a vertex shift with two string fields, RefSys and GeoId, as cloud metadata.
 */
namespace RaldaDor.ClouldViewerDomain.Entities
{
    public class CloudPlyMetadata
    {
        public CloudVertexShift CloudVertexShift { get; set; }
        public string RefSys { get; set; }
        public string GeoId { get; set; }
    }
}
