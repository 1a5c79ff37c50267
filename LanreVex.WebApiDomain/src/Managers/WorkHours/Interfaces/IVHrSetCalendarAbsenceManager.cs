/*
 * Declares two unfiltered reads of calendar absence types: the view rows themselves, and
 * CalendarEntryType models. Unlike the v2 variant, neither read takes a search argument.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models.WorkHours;

namespace LanreVex.WebApiDomain.Managers.WorkHours.Interfaces;

public interface IVHrSetCalendarAbsenceManager
{
    IEnumerable<VHrSetCalendarAbsence> GetAbsenceTypes();
    IEnumerable<CalendarEntryType> GetAbsenceTypeModels();
}
