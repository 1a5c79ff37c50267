/*
 * Declares one check that returns an edit-permission response for a travel order key and the
 * current user's worker code.
 */
using LanreVex.WebApi.Contracts.TravelOrders.v2;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;

public interface ITravelOrderEditPermissionManager
{
    TravelOrderEditPermissionResponse CheckEditPermission(string acKey, string currentUserWorker);
}
