/*
 * Wraps a TaHourWorkM record with display texts and an IsNew flag. It has no logic, and WorkHourM
 * stays null until assigned.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
    public class SetWorkHourViewModel
    {
        public bool IsNew { get; set; }
        public string ShiftTypeText { get; set; }
        public string EtBeforeText { get; set; }
        public string EtAfterText { get; set; }
        public string DefaultEntryType { get; set; }
        public string DefaultEntryTypeText { get; set; }
        public TaHourWorkM WorkHourM { get; set; }
    }
}
