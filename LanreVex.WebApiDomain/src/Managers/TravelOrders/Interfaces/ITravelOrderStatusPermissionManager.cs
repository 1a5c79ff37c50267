/*
 * Declares one lookup that returns the status-permission response for a travel order key.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;

public interface ITravelOrderStatusPermissionManager
{
    TravelOrderStatusPermissionResponse GetStatusPermission(string acKey);
}
