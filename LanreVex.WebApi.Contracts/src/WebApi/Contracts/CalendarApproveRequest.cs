/*
 * Paged request carrying a request type, a list of absence type strings and a date format string.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class CalendarApproveRequest : PagedRequest
    {
        public string RequestType { get; set; }
        public List<string> AbsenceTypes { get; set; }
        public string DateFormat { get; set; }
    }
}
