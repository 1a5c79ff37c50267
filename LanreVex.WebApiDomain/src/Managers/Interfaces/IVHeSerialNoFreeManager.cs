/*
 * Gathers serial-number stock operations keyed by ident and warehouse. It offers composable
 * queries of VHeSerialNoFree rows and a per-day stock enumerable. It also offers a MoveTestStock
 * check that takes an acKey and a decimal quantity, an automatic edition that takes the acting
 * userId, and a refresh for a given date that returns nothing.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeSerialNoFreeManager
    {
        IQueryable<VHeSerialNoFree> GetSerialNoFree(string ident);

        /// <summary>
        /// A null searchSerialNoDueDate is a third state that is distinct from both true and false,
        /// so implementations must decide how to treat it.
        /// </summary>
        IQueryable<VHeSerialNoFree> GetFreeSerialNumbers(string ident, string warehouse, string search, bool? searchSerialNoDueDate);

        IEnumerable<VHeSerialNoFree> StockSerialNoOnDay(string warehouse, string ident, string search);

        MoveTestStockResult MoveTestStock(string warehouse, string ident, string acKey, decimal qty);

        SerialNoAutoResponse SerialNoAutoEdition(MoveUpdateSerialNo data, int userId);

        void RefreshStockSerialNoOnDay(string ident, string warehouse, DateTime date);
    }
}
