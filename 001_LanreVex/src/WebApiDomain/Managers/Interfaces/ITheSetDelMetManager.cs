/*
 * Declares create, read, update and delete for THeSetDelMet records keyed by a string id. Get
 * returns an unexecuted query, and GetList returns a paged result.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITheSetDelMetManager
    {
        IQueryable<THeSetDelMet> Get();
        THeSetDelMet GetById(string id);
        PagedResult<THeSetDelMet> GetList(PagedRequest data);
        THeSetDelMet Create(THeSetDelMet delivery);
        THeSetDelMet Update(THeSetDelMet delivery, int userId);
        bool Delete(string id);
    }
}
