/*
 * Abstract base class that stores an integer Id, which subclasses must pass to the constructor.
 */
namespace RaldaDor.ClouldViewerDomain.Entities
{
    public abstract class DomainObject
    {
		public int Id { get; set; }

		public DomainObject(int id) 
		{ 
			Id = id;
		}
    }
}
