/*
 * Summary issued-bills filter adding partner, key, fiscalization, unconfirmed-bill and tip options
 * and a report tree. Fiscalized and UnconfirmedBillsDateFrom are nullable, so either can stay
 * unset.
 */
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models.Reports
{
    public class IssuedBillsSummaryFilterModel : IssuedBillsFilterModel
    { 
        public string PartnerId { get; set; }
        public string AcKey { get; set; }
        public bool? Fiscalized { get; set; }

        public bool ShowUnconfirmedBills { get; set; }
        public bool IsTip { get; set; }
        public DateTime? UnconfirmedBillsDateFrom { get; set; }

        public List<ReportTreeViewModel> ReportTree { get; set; }
    }
}
