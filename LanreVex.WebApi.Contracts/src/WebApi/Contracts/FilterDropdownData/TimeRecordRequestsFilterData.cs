/*
 * Wraps the work obligation list used to filter time record requests.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.FilterDropdownData
{
    public class TimeRecordRequestsFilterData
    {
        public List<WorkObligationFilterData> WorkObligations { get; set; }
    }
}
