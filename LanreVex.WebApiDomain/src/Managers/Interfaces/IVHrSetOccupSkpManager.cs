/*
 * Offers a search over VHrSetOccupSkp records as a composable query, with the search string
 * defaulting to empty.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrSetOccupSkpManager
    {
        IQueryable<VHrSetOccupSkp> Get(string search = "");
    }
}
