/*
 * Resolves a TravelOrderStatusPermissionResponse for one travel order identified by acKey.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces
{
    public interface ITravelOrderStatusPermissionManager
    {
        TravelOrderStatusPermissionResponse GetStatusPermission(string acKey);
    }
}
