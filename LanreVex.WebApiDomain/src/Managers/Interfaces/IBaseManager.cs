/*
 * Generic create, update and remove operations for one entity type, with removal of a single
 * entity or a batch.
 */
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IBaseManager<TEntity> where TEntity : class
    {
        TEntity Create(TEntity entity);
        TEntity Update(TEntity entity);
        void Remove(TEntity entity);
        void Remove(IEnumerable<TEntity> entities);
    }
}
