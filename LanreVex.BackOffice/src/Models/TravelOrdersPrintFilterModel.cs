/*
 * Filter model for printing travel orders. It has a last print value, lists of employees,
 * statuses, vehicles, expense types, keys, document types and report tree entries, and four MVC
 * SelectLists.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Web.Mvc;
using LanreVex.WebApi.Contracts.FilterDropdownData;

namespace LanreVex.BackOffice.Models
{
    public class TravelOrdersPrintFilterModel : GridColumnFilterModel
    {
        public string LastPrint { get; set; }
        public List<EmployeeFilterData> Employees { get; set; }
        public List<TravelOrderStatusFilterData> Statuses { get; set; }
        public List<Vehicle> Vehicles { get; set; }
        public List<string> ExpenseTypes { get; set; }
        public List<Select2Response> AcKeys { get; set; }
        public List<DocTypeFilterData> DocTypes { get; set; }
        public List<ReportTreeViewModel> ReportTree { get; set; }
        /// <summary>
        /// Countries, CostCarriers, Departments and IREKItems are SelectList instances for dropdown
        /// helpers, unlike the plain lists above.
        /// </summary>
        public SelectList Countries { get; set; }
        public SelectList CostCarriers { get; set; }
        public SelectList Departments { get; set; }
        public SelectList IREKItems { get; set; }
    }
}
