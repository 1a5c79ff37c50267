/*
 * Exposes calendar absence types in two forms, as VHrSetCalendarAbsence view rows and as
 * CalendarEntryType contract models. Both are parameterless IEnumerable results.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models.WorkHours;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.WorkHours.Interfaces
{
    public interface IVHrSetCalendarAbsenceManager
    {
        IEnumerable<VHrSetCalendarAbsence> GetAbsenceTypes();

        IEnumerable<CalendarEntryType> GetAbsenceTypeModels();
    }
}
