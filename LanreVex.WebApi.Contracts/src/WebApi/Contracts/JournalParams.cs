/*
 * Parameters selecting a journal: an optional date range, document types, an optional document
 * number and an invoice range given as strings.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class JournalParams
    {
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public string DocType { get; set; }
        public string MoveDocType { get; set; }
        public int? DocNo { get; set; }
        public string InvoiceFrom { get; set; }
        public string InvoiceTo { get; set; }
    }
}
