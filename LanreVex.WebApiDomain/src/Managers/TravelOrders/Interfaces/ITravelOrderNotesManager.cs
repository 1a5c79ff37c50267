/*
 * Declares one query of travel order notes that takes a search term.
 */
namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;

using LanreVex.WebApiDomain.Models;

public interface ITravelOrderNotesManager 
{
    IQueryable<tHRSetTrvlNotes> Get(string searchTerm);
}
