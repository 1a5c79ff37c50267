/*
 * Bundles the request modal data, the approval grid filter, NewIds as a single string, an optional
 * IsWFAbsenceExist flag and the request filter dropdown data.
 */
using LanreVex.WebApi.Contracts.FilterDropdownData;

namespace LanreVex.BackOffice.Models
{
    public class TimeRecordRequestViewModel
    {
        public TaRequestModal TaRequestModal { get; set; }
        public CalendarApproveGridFilterModel FilterModel { get; set; }
        public string NewIds { get; set; }
        public bool? IsWFAbsenceExist { get; set; }
        public TimeRecordRequestsFilterData TimeRecordRequestsFilterData { get; set; }
    }
}
