/*
 * Holds filter settings on top of GridColumnFilterModel: a calculation date, account and subject
 * choices, document type ids, five day counts and a report tree. All members are plain
 * auto-properties, so unbound values stay false, zero, null or DateTime.MinValue.
 */
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class DebtStructuresFilterModel : GridColumnFilterModel
    {
        public DateTime CalcDate { get; set; }
        public string Type { get; set; }
        public bool IncludeBuyers { get; set; }
        public bool IncludeSuppliers { get; set; }
        public string Account { get; set; }
        public string Account2 { get; set; }
        public string SubjectId { get; set; }
        public IEnumerable<string> DocumentTypeIds { get; set; }
        /// <summary>
        /// The five PeriodNDays values are separate ints, with no order or range enforced here, and
        /// any that is not set stays 0.
        /// </summary>
        public int Period1Days { get; set; }
        public int Period2Days { get; set; }
        public int Period3Days { get; set; }
        public int Period4Days { get; set; }
        public int Period5Days { get; set; }
        public string DetailedByBills { get; set; }
        public string OpenItem { get; set; }
        public string Status { get; set; }
        public List<ReportTreeViewModel> ReportTree { get; set; }
    }
}
