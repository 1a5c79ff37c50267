/*
 * Wraps a list of CalendarEntryTypeButton items so they travel as one object.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class CalendarEntryTypeButtonList
    {
        public List<CalendarEntryTypeButton> Buttons { get; set; }
    }
}
