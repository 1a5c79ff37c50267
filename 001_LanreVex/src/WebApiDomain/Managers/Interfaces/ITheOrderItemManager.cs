/*
 * Declares reads, updates and deletions of order items. Most members address one item by an acKey
 * string plus an int number, and GetItemsByAcKey returns all matching items as a composable query.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITheOrderItemManager
    {
        VHeOrderItem GetByAcKey(string acKey, int anNo);
        IQueryable<VHeOrderItem> GetItemsByAcKey(string acKey);
        VHeOrderItem Update(VHeOrderItem model, int userId);
        /// <summary>
        /// The second parameter is spelled annNo here but anNo elsewhere, so callers using named
        /// arguments must use annNo.
        /// </summary>
        void Delete(string acKey, int annNo);
        THeOrderItem GetByAcKeyVatCalcReceiver(string acKey);
        void DeleteOrderItemConnections(string acKey, int anNo);
        void UpdateCalendar(OrderCalendarData calendarData, int userId);
        List<PaOrderItem> GetCancelInvoiceIdents(string acKey);
        VHeOrderItem GetOrderItemById(string acKey, int anNo);
    }
}
