/*
 * Reads ThrParam2 settings and updates them, with separate updates for the night shift fields and
 * for their two exception lists, each recorded against a userId.
 */
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThrParam2Manager
    {
        IQueryable<ThrParam2> Get();
        void UpdateParam(ThrParam2 param, int userId);
        ThrParam2 GetFirst();

        /// <summary>
        /// The night work bounds and the reference period are nullable and may each be passed as
        /// null; acCalendarRefPeriodStart is a string.
        /// </summary>
        void UpdateNightShiftSettings(string acNightShift, DateTime? adNightWorkFrom, DateTime? adNightWorkTo,
            byte? anCalendarRefPeriod, string acCalendarRefPeriodStart, int userId);

        void UpdateNightShiftExcept(string acNightShiftExcept, int userId);

        void UpdateNightEntryTypeExcept(string acNightEntryTypeExcept, int userId);
    }
}
