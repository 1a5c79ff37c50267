/*
 * Looks up the scenario for a user database, optionally narrowed by a key.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IApolonManager
    {
        ApolonScenario GetApolonScenario(string userDbId);
        ApolonScenario GetApolonScenario(string userDbId, string acKey);
    }
}
