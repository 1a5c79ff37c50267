/*
 * Received cash documents filter that adds a payment type id and an item display choice.
 */
using LanreVex.BackOffice.Enums;

namespace LanreVex.BackOffice.Models.Reports
{
    public class ReceivedCashDocumentsFilter : IssuedBillsFilterModel
    {
        public string PaymentTypeId { get; set; }
        public ItemsDisplayFilterType ItemDisplayFilter { get; set; }
    }
}
