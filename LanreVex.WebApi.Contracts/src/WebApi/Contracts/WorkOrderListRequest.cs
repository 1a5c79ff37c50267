/*
 * Work order list request that extends PagedRequest with single-value and list filters, flags and
 * a date range. Its constructor makes all seven lists empty rather than null and sets the range to
 * the month that ends at today's midnight.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class WorkOrderListRequest : PagedRequest
    {
        public WorkOrderListRequest()
        {
            // Empty lists let callers add filter values at once and let consumers enumerate them
            // without null checks.
            DocTypes = new List<string>();
            Resources = new List<string>();
            Idents = new List<string>();
            Statuses = new List<string>();
            KeyList = new List<string>();
            Workers = new List<string>();
            IdentTypes = new List<string>();

            var currentDate = DateTime.Now;
            // Date drops the time of day, so the range bounds fall on midnight.
            currentDate = currentDate.Date;

            // AddMonths keeps the day of the month and clamps it to the last day of the target
            // month, so a call on the 31st after a 30-day month gives the 30th.
            DateFrom = currentDate.AddMonths(-1);
            
            currentDate = DateTime.Now;
            // DateTo is today at midnight, not the current time, so it marks the start of today.
            DateTo = currentDate.Date;
        }

        public string Key { get; set; }

        public string No { get; set; }

        public List<string> DocTypes { get; set; }

        public string DocType { get; set; }

        public string Product { get; set; }

        public List<string> Idents { get; set; }

        public string ResursID { get; set; }

        public string Ident { get; set; }
        public string ItemType { get; set; }
        public List<string> IdentTypes { get; set; }

        public string Worker { get; set; }

        public string ParentKey { get; set; }

        public int CalendarID { get; set; }

        public List<string> Statuses { get; set; }

        public List<string> Resources { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public string ProductionType { get; set; }

        public List<string> KeyList { get; set; }

        public List<string> Workers { get; set; }

        public bool DataFromDailyPlan { get; set; }

        public bool ActiveWorkOrders { get; set; }

        public bool UnplannedResources { get; set; }

        public bool EmployeeHasPersonalFolder { get; set; }




    }
}
