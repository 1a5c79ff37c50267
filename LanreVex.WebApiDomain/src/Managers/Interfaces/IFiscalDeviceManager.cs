/*
 * Declares listing, paged querying, fetching by integer id, creating, updating and removing
 * THeFiscDevice records. Update and Create return the entity.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IFiscalDeviceManager
    {
        IQueryable<THeFiscDevice> GetAll();
        IQueryable<THeFiscDevice> Get(PagedRequest data);
        THeFiscDevice GetById(int id);
        THeFiscDevice Update(THeFiscDevice model, int userId);
        THeFiscDevice Create(THeFiscDevice model);
        void Remove(int id);
    }
}
