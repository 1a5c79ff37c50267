/*
 * Carries parameters for bill fiscalization: a list of invoices, a required DateFrom and DateTo,
 * and optional strings; Fiscalized is nullable so it can stay unset, unlike IsTip.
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
        public bool? Fiscalized { get; set; }
        public bool IsTip { get; set; }
        public string ProductId { get; set; }
    }
}
