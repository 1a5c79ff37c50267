/*
 * One paged IQueryable query of THrSlryPrep rows for a single worker.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThrSlryPrepManager
    {
        IQueryable<THrSlryPrep> Get(PagedRequest data, string worker);
    }
}
