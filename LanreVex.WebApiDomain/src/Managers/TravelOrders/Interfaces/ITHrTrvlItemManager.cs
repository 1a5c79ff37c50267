/*
 * Declares reads of travel items by key or by cost driver, plus an expense map for a list of keys,
 * indexed by a (string, int) tuple.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;

public interface ITHrTrvlItemManager 
{
    IQueryable<THrTrvlItem> Get(string key);
    IQueryable<THrTrvlItem> GetByCostDrv(string costDrv);
    Dictionary<(string, int), decimal> GetExpensesByKeys(List<string> keys) ;
}
