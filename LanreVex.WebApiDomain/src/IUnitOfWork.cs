using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain
{
    public interface IUnitOfWork
    {
        /// <summary>
        /// SaveAsync returns the save's task, so callers await its completion and see its errors.
        /// </summary>
        void Save();
        Task SaveAsync();

        void DetachAllEntities();
    }
}
