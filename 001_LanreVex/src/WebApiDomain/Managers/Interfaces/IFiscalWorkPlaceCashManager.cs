using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Cash operations of fiscal workplaces.
    /// </summary>
    public interface IFiscalWorkPlaceCashManager
    {
        /// <summary>
        /// Gets paged fiscal cash operations list
        /// </summary>
        /// <param name="data"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        PagedResult<THeFiscalWorkPlaceCash> Get(PagedRequest data, string id);

        /// <summary>
        /// Gets today's workplace initial cash operation
        /// </summary>
        /// <param name="workPlaceId"></param>
        /// <returns></returns>
        THeFiscalWorkPlaceCash GetWorkPlaceInitialToday(string workPlaceId);
    }
}
