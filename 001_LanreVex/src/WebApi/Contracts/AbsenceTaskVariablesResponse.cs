/*
 * Response pairing one AbsenceTaskVariables object with CalendarEntryType values; the absence
 * bounds in AbsenceTaskVariables are plain strings, so no date parsing or format is enforced here.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class AbsenceTaskVariablesResponse
    {
        public AbsenceTaskVariables Variables { get; set; }

        public IEnumerable<CalendarEntryType> CalendarEntryType { get; set; }
    }

    public class AbsenceTaskVariables
    {
        public string AbsenceTypeDesc { get; set; }
        public string Worker { get; set; }
        public string AbsenceFrom { get; set; }
        public string AbsenceTo { get; set; }
    }
}
