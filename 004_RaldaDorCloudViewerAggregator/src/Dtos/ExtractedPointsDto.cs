/*
 * Payload published as an ExtractPoints message: a width, the extracted vertices and an axis.
 */
using RaldaDor.CloudViewerAggregator.Entities;

namespace RaldaDor.CloudViewerAggregator.Dtos
{
    public class ExtractedPointsDto : Dto
    {
        public float Width { get; set; }
        public Vertex[] ExtractedPoints { get; set; }
        /// <summary>
        /// Defaults to an empty array so readers need no null check; ExtractedPoints has no default
        /// and may be null.
        /// </summary>
        public Vertex[] Axis { get; set; } = new Vertex[0];
    }
}
