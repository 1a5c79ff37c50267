/*
 * Extends the grid filter base with the work-hour names as one string and the list of work-hour
 * items.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class SetCalendarViewModel : BaseGridFilterModel
    {
        public string WorkHourNames { get; set; }
        public IEnumerable<SetWorkHourItem> Items { get; set; }
    }
}
