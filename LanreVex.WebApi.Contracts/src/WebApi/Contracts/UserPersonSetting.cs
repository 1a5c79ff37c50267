/*
 * Three per-user OnlyLeader flags for persons, travel orders and calendar, each false by default.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class UserPersonSetting
    {
        public int UserId { get; set; }
        public bool PersonOnlyLeader { get; set; }
        public bool TravelOrderOnlyLeader { get; set; }
        public bool CalendarOnlyLeader { get; set; }
    }
}
