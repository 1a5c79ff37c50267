using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ICalendarOrderLinkManager
    {
        /// <summary>
        /// Get linked orders for calendar records
        /// </summary>
        /// <param name="calendarQIds">Collection of calendar quantum IDs</param>
        /// <returns>Dictionary mapping calendar QId to linked order information</returns>
        Dictionary<int, OrderLinkInfo> GetLinkedOrdersForCalendars(IEnumerable<int> calendarQIds);

        /// <summary>
        /// Link a calendar record to an order
        /// </summary>
        /// <param name="calendarQId">Calendar record QId</param>
        /// <param name="orderQId">Order QId to link to</param>
        /// <param name="userId">User performing the operation</param>
        /// <returns>True if successful</returns>
        bool LinkCalendarToOrder(int calendarQId, int orderQId, int userId);

        /// <summary>
        /// Check if a calendar record is already linked to an order
        /// </summary>
        /// <param name="calendarQId">Calendar record QId</param>
        /// <returns>True if linked</returns>
        bool IsCalendarLinkedToOrder(int calendarQId);

        /// <summary>
        /// Get calendar IDs that don't have linked orders yet
        /// </summary>
        /// <param name="calendarQIds">Collection of calendar quantum IDs to check</param>
        /// <returns>List of calendar QIds that are not linked to orders</returns>
        List<int> GetUnlinkedCalendarIds(IEnumerable<int> calendarQIds);

        /// <summary>
        /// Get doc type for a given cost driver from costdrvindoc_list view
        /// </summary>
        /// <param name="costDrv">Cost driver code</param>
        /// <param name="defaultDocType">Default doc type if not found (default: "01TM")</param>
        /// <returns>Doc type string (e.g., "01TM")</returns>
        string GetDocTypeForCostDrv(string costDrv, string defaultDocType = "01TM");

        /// <summary>
        /// Get billing fee value for a given cost driver from costdrv table
        /// </summary>
        /// <param name="costDrv">Cost driver code</param>
        /// <returns>Billing fee value ("D" or "N" etc.)</returns>
        string GetBillingFeeForCostDrv(string costDrv);

        /// <summary>
        /// Save changes
        /// </summary>
        void SaveChanges();

        /// <summary>
        /// Create orders from unlinked calendar records
        /// </summary>
        /// <param name="costDrvFilter">Optional cost driver to filter by (null for all)</param>
        /// <param name="calendarQId">Optional specific calendar QId to process (null for all with filter)</param>
        void ExecuteCreateOrdersFromCalendar(string costDrvFilter, int? calendarQId = null);

        /// <summary>
        /// Link an invoice item to an order item by creating an order link
        /// </summary>
        /// <param name="invoiceKey">Invoice key (acKey from taLink)</param>
        /// <param name="invoiceItemNo">Invoice item number (inKeyI)</param>
        /// <param name="orderKey">Order key</param>
        /// <param name="orderItemNo">Order item number</param>
        /// <param name="quantity">Quantity to link</param>
        /// <param name="userId">User performing the operation</param>
        void LinkInvoiceItemToOrderItem(string invoiceKey, int invoiceItemNo, string orderKey, int orderItemNo, decimal quantity, int userId);

        /// <summary>
        /// Confirm orders (set inConfirmed = "P") using sp_ConfirmOrder stored procedure.
        /// </summary>
        /// <param name="orderKeys">Collection of order acKeys to confirm</param>
        /// <param name="userId">User performing the operation</param>
        /// <returns>Total number of confirmed orders from stored procedure result</returns>
        int ConfirmOrders(IEnumerable<string> orderKeys, int userId);

        /// <summary>
        /// Check which orders are invoiced (have links with acKeyL = 'I')
        /// </summary>
        /// <param name="orderKeys">Collection of order acKeys to check</param>
        /// <returns>HashSet of order acKeys that are invoiced</returns>
        HashSet<string> GetInvoicedOrderKeys(IEnumerable<string> orderKeys);

        /// <summary>
        /// Get invoice keys (acKey) for orders that have links with acKeyL = 'I'
        /// </summary>
        /// <param name="orderKeys">Collection of order acKeys to check</param>
        /// <returns>Dictionary mapping orderKey to invoiceKey (acKey)</returns>
        Dictionary<string, string> GetInvoiceKeysForOrders(IEnumerable<string> orderKeys);
    }
}
