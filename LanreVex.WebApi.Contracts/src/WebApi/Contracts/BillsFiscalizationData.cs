/*
 * Bundles the filter values for bills fiscalization: invoice ids, a date range, document type,
 * subject, tip flag and product.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class BillsFiscalizationData
    {
        public List<string> Invoices { get; set; }

        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }

        public string DocType { get; set; }

        public string SubjectId { get; set; }

        /// <summary>
        /// Nullable, unlike IsTip, so a sender may leave it unset; DateFrom and DateTo read as
        /// DateTime.MinValue when unset.
        /// </summary>
        public bool? Fiscalized { get; set; }

        public bool IsTip { get; set; }

        public string ProductId { get; set; }
    }
}
