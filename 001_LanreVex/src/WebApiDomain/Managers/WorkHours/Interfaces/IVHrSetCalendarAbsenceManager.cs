/*
 * Declares reading calendar absence types, both as view rows and as calendar entry type models.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using LanreVex.WebApiDomain.Models.WorkHours;

namespace LanreVex.WebApiDomain.Managers.WorkHours.Interfaces
{
	public interface IVHrSetCalendarAbsenceManager
	{
		IEnumerable<VHrSetCalendarAbsence> GetAbsenceTypes();
		IEnumerable<CalendarEntryType> GetAbsenceTypeModels();
	}
}
