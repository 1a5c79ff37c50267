/*
 * Returns the THrTrvlItem rows for a key string as a composable IQueryable.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces
{
    public interface ITHrTrvlItemManager
    {
        IQueryable<THrTrvlItem> Get(string key);
    }
}
