/*
 * Returns only the invoice totals after item discounts change.
 */
using LanreVex.WebApi.Contracts.v2.Move;

namespace LanreVex.WebApi.Contracts.v2.MoveItem
{
    public class InvoiceItemsUpdateDiscountResponse
    {
        public InvoiceSumDto InvoiceSum { get; set; }
    }
}
