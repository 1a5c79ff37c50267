/*
 * Carries the filter values for a bill fiscalization query: a date range, document type, partner,
 * product and two flags.
 */
using System;
namespace LanreVex.BackOffice.Models
{
    public class BillsFiscalizationFilterModel
    {
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public string DocType { get; set; }
        public string PartnerId { get; set; }
        /// <summary>
        /// Nullable, so it has three states: true, false or unset.
        /// </summary>
        public bool? Fiscalized { get; set; }
        public bool IsTip { get; set; }
        public string ProductId { get; set; }
    }
}
