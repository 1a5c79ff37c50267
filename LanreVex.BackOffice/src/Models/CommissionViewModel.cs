/*
 * Gathers the inputs for a commission run: a date range, a creation date, the supplier id and
 * name, the document type to create and a list of sale document types.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class CommissionViewModel
    {
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public DateTime CreateDate { get; set; }
        public string SupplierId { get; set; }
        public string Supplier { get; set; }
        public string CreateDocType { get; set; }
        public List<string> SaleDocTypes { get; set; }
    }
}
