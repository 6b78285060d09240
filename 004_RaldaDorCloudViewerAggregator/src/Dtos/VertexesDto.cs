/*
 * Payload for Create, CreateSection and Modify messages: an identified vertex array with a colour.
 */
using RaldaDor.CloudViewerAggregator.Entities;

namespace RaldaDor.CloudViewerAggregator.Dtos
{
    public class VertexesDto : IdentifierDto
    {
        public Vertex[] Vertexes { get; set; } = new Vertex[0];
        /// <summary>
        /// Defaults to pure red, R 255, G 0, B 0.
        /// </summary>
        public VertexesColor Color { get; set; } = new VertexesColor { R = byte.MaxValue, G = 0, B = 0 };
    }
}
