using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace LanreVex.WebApiDomain
{
    public interface IUnitOfWork
    {
        /// <summary>
        /// SaveAsync returns void, so callers cannot await its completion or see its errors.
        /// </summary>
        void Save();
        void SaveAsync();

        void DetachAllEntities();
    }
}
