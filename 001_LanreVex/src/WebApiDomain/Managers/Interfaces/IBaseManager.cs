/*
 * Generic create, update and remove contract for any reference-type entity; Create and Update hand
 * back the entity.
 */
using LanreVex.WebApi.Contracts;
using System.Runtime.CompilerServices;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IBaseManager<TEntity> where TEntity : class
    {
        TEntity Create(TEntity entity);

        TEntity Update(TEntity entity);

        void Remove(TEntity entity);
    }
}
