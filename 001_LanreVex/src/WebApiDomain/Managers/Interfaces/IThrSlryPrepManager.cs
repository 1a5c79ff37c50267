/*
 * Declares one paged read of THrSlryPrep rows for a worker string, driven by a generic
 * PagedRequest.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThrSlryPrepManager
     {
       PagedResult<THrSlryPrep> Get(PagedRequest data, string worker);
    }
}
