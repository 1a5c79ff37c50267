/*
 * Declares a check of the states that affect deleting a travel order document.
 */
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITravelOrderDeleteManager
    {
        WebApi.Contracts.TravelOrderDeleteResponse CheckDeleteStatus(string acKey);
    }
}
