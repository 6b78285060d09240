/*
 * Payload holding one integer Id; VertexesDto inherits it to name a vertex set.
 */
namespace RaldaDor.CloudViewerAggregator.Dtos
{
    public class IdentifierDto : Dto
    {

        public int Id { get; set; }
    }
}
