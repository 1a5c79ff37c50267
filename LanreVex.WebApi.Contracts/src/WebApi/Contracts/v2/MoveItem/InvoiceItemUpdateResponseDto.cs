/*
 * Returns the saved item together with the invoice totals after the change.
 */
using LanreVex.WebApi.Contracts.v2.Move;

namespace LanreVex.WebApi.Contracts.v2.MoveItem
{
    public class InvoiceItemUpdateResponseDto
    {
        public InvoiceItemDto InvoiceItem { get; set; }
        public InvoiceSumDto InvoiceSum { get; set; }
    }
}
