/*
 * Searches tHRSetTrvlNotes rows by a search term and returns a composable IQueryable.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces
{
    public interface ITravelOrderNotesManager
    {
        IQueryable<tHRSetTrvlNotes> Get(string searchTerm);
    }
}
