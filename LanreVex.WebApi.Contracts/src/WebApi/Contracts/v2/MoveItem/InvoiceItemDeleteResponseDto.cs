/*
 * Returns only the invoice totals after an item is deleted.
 */
using LanreVex.WebApi.Contracts.v2.Move;

namespace LanreVex.WebApi.Contracts.v2.MoveItem
{
    public class InvoiceItemDeleteResponseDto
    {
        public InvoiceSumDto InvoiceSum { get; set; }
    }
}
