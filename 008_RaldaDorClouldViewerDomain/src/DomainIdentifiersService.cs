/*
 * Hands out sequential integer identifiers. Generate returns the counter, records that value as
 * LastIdentifier and then advances the counter. Reset rewinds the counter to the value set by
 * StartIdentifier.
 */
using RaldaDor.ClouldViewerDomain.Interfaces;

namespace RaldaDor.ClouldViewerDomain
{
    public class DomainIdentifiersService : IDomainIdentifiersService
    {
        public int LastIdentifier => _lastIdentifier;

        private int _lastIdentifier;

        private int _currentIdentifier;
        private int _startIdentifier;

        public int Generate()
        {
            // Post-increment: after StartIdentifier(5), the first call returns 5 and the second
            // returns 6.
            return _lastIdentifier = _currentIdentifier++;
        }

        public void StartIdentifier(int startValue) => 
            _currentIdentifier = _startIdentifier = startValue;


        public void Reset() => 
            _currentIdentifier = _startIdentifier;
    }
}
