/*
 * One check that returns a TravelOrderDeleteResponse for the travel order keyed by acKey.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITravelOrderDeleteManager
    {
        TravelOrderDeleteResponse CheckDeleteStatus(string acKey);
    }
}
