/*
 * Searches THrSetKlasiusSRV education entries by term, returning a composable query.
 */
using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrSetKlasiusSRVManager
    {
        IQueryable<THrSetKlasiusSRV> GetEducationKlasiusSRV(string searchTerm);
    }
}
