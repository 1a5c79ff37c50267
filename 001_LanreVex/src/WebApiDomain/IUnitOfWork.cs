/*
 * Declares synchronous and asynchronous saving, and a call to detach all entities.
 */
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain
{
    public interface IUnitOfWork
    {
        void Save();
        Task SaveAsync();
        void DetachAllEntities();
    }
}
