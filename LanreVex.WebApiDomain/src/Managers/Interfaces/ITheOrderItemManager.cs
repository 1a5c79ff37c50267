/*
 * Declares reading, updating and deleting order items, each addressed by a string document key
 * plus a position number. Reads return VHeOrderItem view rows, THeOrderItem rows, a List, or
 * IQueryable sequences that the caller can still filter before they run.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;


namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITheOrderItemManager
    {
        VHeOrderItem GetByAcKey(string acKey, int anNo);

        IQueryable<VHeOrderItem> GetItemsByAcKey(string acKey);

        VHeOrderItem Update(VHeOrderItem model, int userId, bool notCreatePckg, string acWayOfSale);

        void Delete(string acKey, int annNo);

        THeOrderItem GetByAcKeyVatCalcReceiver(string acKey);

        /// <summary>
        /// The position is short here but int in the other members, so a caller holding an int must
        /// cast it explicitly and keep it within short's range.
        /// </summary>
        THeOrderItem GetById(string acKey, short anNo);

        void DeleteOrderItemConnections(string acKey, int anNo);

        void UpdateCalendar(OrderCalendarData calendarData, int userId);

        System.Collections.Generic.List<PaOrderItem> GetCancelInvoiceIdents(string acKey);

        VHeOrderItem GetOrderItemById(string acKey, int anNo);

        bool CheckIfFixedAssetInUse(string fixedAsset, System.DateTime? startDate, System.DateTime? endDate, System.Collections.Generic.IEnumerable<VPaSetDocType> docTypes);

        /// <summary>
        /// Hands out the EF Core DbSet for the VHeOrderItem view, so callers can build their own
        /// queries on it, outside the other members.
        /// </summary>
        Microsoft.EntityFrameworkCore.DbSet<LanreVex.WebApiDomain.Models.VHeOrderItem> GetViewDbSet();

        decimal UpdatePackQty(string acKey, int anNo, decimal packQty);
    }
}
