/*
 * Payload for Delete messages, carrying an array of identifier payloads.
 */
namespace RaldaDor.CloudViewerAggregator.Dtos
{
    public class IdentifiersDto : Dto
    {
        public IdentifierDto[] Identifiers { get; set; }
    }
}
