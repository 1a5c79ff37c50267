/*
 * For a travel order acKey and the current user's worker string, returns a
 * TravelOrderEditPermissionResponse about editing.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces
{
    public interface ITravelOrderEditPermissionManager
    {
        TravelOrderEditPermissionResponse CheckEditPermission(string acKey, string currentUserWorker);
    }
}
