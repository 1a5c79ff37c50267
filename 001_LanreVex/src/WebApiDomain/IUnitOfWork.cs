using System.Threading.Tasks;

namespace LanreVex.WebApiDomain
{
    /// <summary>
    /// SaveAsync returns the save's task, so callers await it and see its failures.
    /// </summary>
    public interface IUnitOfWork
    {
        void Save();
        Task SaveAsync();
        void DetachAllEntities();
    }
}
