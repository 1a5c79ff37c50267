/*
 * Searches THrSetKlasiusP education entries by term, returning a composable query.
 */
using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrSetKlasiusPManager
    {
        IQueryable<THrSetKlasiusP> GetEducationKlasiusP(string searchTerm);
    }
}
