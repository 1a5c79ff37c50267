/*
 * Searches THrSetProfEduc education levels by term, returning a composable query.
 */
using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrSetProfEducManager
    {
        IQueryable<THrSetProfEduc> GetEducationLevels(string searchTerm);
    }
}
