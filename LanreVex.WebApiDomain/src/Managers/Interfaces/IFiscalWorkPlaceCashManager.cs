/*
 * Declares paged THeFiscalWorkPlaceCash queries for a string id, and fetching a workplace's
 * initial entry for today.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IFiscalWorkPlaceCashManager
    {
        IQueryable<THeFiscalWorkPlaceCash> Get(PagedRequest data, string id);
        THeFiscalWorkPlaceCash GetWorkPlaceInitialToday(string workPlaceId);
    }
}
