/*
 * Describes a point cloud by identifier, source filename, name and point count, and it stores the
 * point count as a double.
 */
namespace RaldaDor.ClouldViewerDomain.Entities
{
    public class PointCloud : DomainVisualObject
    {
		public string Filename { get; set; }
		public string Name { get; set; }
        public double NumPoints { get; set; }

        public PointCloud(int id,string fileName, string name, double numPoints)
            : base(id)
        {
            Filename = fileName;
            Name = name;
            NumPoints = numPoints;
        }
    }
}
