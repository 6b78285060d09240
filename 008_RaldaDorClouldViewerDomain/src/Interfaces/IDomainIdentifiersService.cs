/*
 * Contract for the sequential identifier generator that DomainIdentifiersService implements.
 */
namespace RaldaDor.ClouldViewerDomain.Interfaces
{
    public interface IDomainIdentifiersService
    {
        int LastIdentifier {get;}
        int Generate();
        void StartIdentifier(int startValue);
        void Reset();
    }
}
