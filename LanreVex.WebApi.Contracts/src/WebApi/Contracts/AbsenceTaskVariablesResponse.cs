/*
 * Pairs one AbsenceTaskVariables object with a sequence of CalendarEntryType values, with no
 * logic.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class AbsenceTaskVariablesResponse
    {
        public AbsenceTaskVariables Variables { get; set; }
        public IEnumerable<CalendarEntryType> CalendarEntryType { get; set; }
    }
}
