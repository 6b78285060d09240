/*
 * Empty base type for every payload a Message can carry.
 */
namespace RaldaDor.CloudViewerAggregator.Dtos
{
    public class Dto
    {
    }
}
