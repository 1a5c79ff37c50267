/*
 * Filter settings for an outstanding items grid, built on GridColumnFilterModel: account, subject,
 * a non-nullable Date that stays DateTime.MinValue when unset, string codes, department and cost
 * driver lookup lists, and a report tree.
 */
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class OutstandingItemsFilterModel : GridColumnFilterModel
    {
        public string Account { get; set; }
        public string SubjectId { get; set; }
        public DateTime Date { get; set; }
        public string Node { get; set; }
        public string Buyer { get; set; }
        public string DetailedByBill { get; set; }
        public string OpenItem { get; set; }
        public string Type { get; set; }
        public string Currency { get; set; }
        public string Department { get; set; }
        public string CostDrv { get; set; }
        /// <summary>
        /// DepartmentsList and CostDrvsList are IEnumerable lookup lists and stay null until
        /// assigned.
        /// </summary>
        public IEnumerable<LookupItemResponse> DepartmentsList { get; set; }
        public IEnumerable<LookupItemResponse> CostDrvsList { get; set; }
        public List<ReportTreeViewModel> ReportTree { get; set; }
    }
}
