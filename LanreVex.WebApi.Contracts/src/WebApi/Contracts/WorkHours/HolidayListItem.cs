/*
 * One holiday entry: id, date, name, and the legislation and religion it is tied to.
 */
using System;

namespace LanreVex.WebApi.Contracts.WorkHours
{
    public class HolidayListItem
    {
        public int Id { get; set; }
        public DateTime Date { get; set; }
        public string HolidayName { get; set; }
        public string Legislation { get; set; }
        public string Religion { get; set; }
    }
}
