/*
 * Abstract layer between DomainObject and visual entities that only forwards the id.
 */
namespace RaldaDor.ClouldViewerDomain.Entities
{
    public abstract class DomainVisualObject : DomainObject
    {
        public DomainVisualObject(int id) : base(id)
        {
        }
    }
}
