/*
 * Declares create, read, update and remove for THeFiscDevice keyed by an int id, with a full query
 * and a paged list.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IFiscalDeviceManager
    {
        IQueryable<THeFiscDevice> GetAll();
        PagedResult<THeFiscDevice> Get(PagedRequest data);
        THeFiscDevice GetById(int id);
        /// <summary>
        /// Update takes the acting user id; Create takes only the model.
        /// </summary>
        THeFiscDevice Update(THeFiscDevice model, int userId);
        THeFiscDevice Create(THeFiscDevice model);
        void Remove(int id);
    }
}
