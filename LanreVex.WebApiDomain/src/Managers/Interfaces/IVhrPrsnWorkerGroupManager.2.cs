using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Leaders of the connected worker; the result is materialized, not a query.
    /// </summary>
    public interface IVhrPrsnWorkerGroupManager
    {
        /// <summary>
        /// Retrieves leaders list
        /// </summary>
        /// <param name="worker">Connected user's ac_key</param>
        /// <returns>List of VhrPrsnWorkerGroup items</returns>
        IEnumerable<VhrPrsnWorkerGroup> GetLeadersList(string worker);
    }
}
