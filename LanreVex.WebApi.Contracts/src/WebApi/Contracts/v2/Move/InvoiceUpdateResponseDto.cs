/*
 * Pairs the invoice header with a list of item lines named as created.
 */
using LanreVex.WebApi.Contracts.v2.MoveItem;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2.Move
{
    public class InvoiceUpdateResponseDto
    {
        public InvoiceDto Invoice { get; set; }
        public List<InvoiceItemDto> CreatedInvoiceItems { get; set; }
    }
}
