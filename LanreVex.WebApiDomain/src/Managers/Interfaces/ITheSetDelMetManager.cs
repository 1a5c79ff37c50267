/*
 * Manages THeSetDelMet records keyed by a string id, with searchable and paged IQueryable queries,
 * lookup, create, update with the acting user, and a delete that reports its outcome as bool.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITheSetDelMetManager
    {
        IQueryable<THeSetDelMet> Get(string search = "");

        THeSetDelMet GetById(string id);

        IQueryable<THeSetDelMet> GetList(PagedRequest data);

        THeSetDelMet Create(THeSetDelMet delivery);

        THeSetDelMet Update(THeSetDelMet delivery, int userId);

        bool Delete(string id);
    }
}
