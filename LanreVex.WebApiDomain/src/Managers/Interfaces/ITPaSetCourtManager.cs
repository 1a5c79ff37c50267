/*
 * Searches TPaSetCourt entries by term, returning a composable query.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaSetCourtManager
    {
        IQueryable<TPaSetCourt> GetCourts(string searchTerm);
    }
}
