/*
 * Types for preparing, checking and creating commission documents: a prepare response that lists
 * Commission rows, date and document type data for checks, and a create response that returns a
 * key.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class CommissionPrepareResponse
    {
        public List<Commission> Commissions { get; set; }

        public bool Success { get; set; }

        public string Error { get; set; }
    }

    public class Commission
    {
        public string Supplier { get; set; }

        public string AcKeyView { get; set; }

        public string Ident { get; set; }

        public string Name { get; set; }

        public string MeasUnit { get; set; }

        public decimal Quantity { get; set; }

        /// <summary>
        /// Each Commission row has its own Success and Error, separate from the pair on the
        /// response, so one row can fail while others succeed.
        /// </summary>
        public bool Success { get; set; }

        public string Error { get; set; }
    }

    public class CommissionCheckCreateData
    {
        public DateTime Date { get; set; }

        public string DocType { get; set; }
    }
    /// <summary>
    /// Holds the period, the creation date, a supplier and document types; SaleDocTypes is one
    /// string rather than a list.
    /// </summary>
    public class CommissionCheckData
    {
        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }

        public DateTime CreateDate { get; set; }

        public string SupplierId { get; set; }

        public string SaleDocTypes { get; set; }

        public string CreateDocType { get; set; }
    }

    public class CommissionCreateResponse
    {
        public string AcKey { get; set; }
        public string Error { get; set; }
        public bool Success { get; set; }
    }
}
