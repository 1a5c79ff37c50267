/*
 * Wraps a list of buttons; the list is null until it is assigned.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class CalendarEntryTypeButtonList
    {
        public List<CalendarEntryTypeButton> Buttons { get; set; }
    }
}
