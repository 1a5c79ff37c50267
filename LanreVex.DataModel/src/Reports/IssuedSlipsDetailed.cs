/*
 * Holds one row of a detailed issued-slips report: the invoice reference, document type,
 * timestamp, product name and quantity.
 */
using System;

namespace LanreVex.DataModel.BusinessEntities.Reports
{
    public class IssuedSlipsDetailed
    {
        public string InvoiceRef { get; set; }

        public string DocType { get; set; }

        public DateTime InvoiceUts { get; set; }

        public string ProductName { get; set; }

        public float Quantity { get; set; }
    }
}
