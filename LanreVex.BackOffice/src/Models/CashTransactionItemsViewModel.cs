/*
 * Groups an AcKey and a Type string with lookup items for cash receipts and CashRegDocumentItem
 * rows, with no logic.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class CashTransactionItemsViewModel
    {
        public string AcKey { get; set; }
        public string Type { get; set; }
        public List<LookupItemResponse> CashReceipts { get; set; }
        public List<CashRegDocumentItem> Items { get; set; }
    }
}
