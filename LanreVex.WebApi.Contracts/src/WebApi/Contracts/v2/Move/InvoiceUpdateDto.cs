/*
 * Extends the invoice header with its item lines, an author string and an UpdateNoteClerk flag.
 */
using LanreVex.WebApi.Contracts.v2.MoveItem;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2.Move
{
    public class InvoiceUpdateDto : InvoiceDto
    {
        public List<InvoiceItemDto> InvoiceItems { get; set; }
        public string Author { get; set; }
        public bool UpdateNoteClerk { get; set; }
    }
}
