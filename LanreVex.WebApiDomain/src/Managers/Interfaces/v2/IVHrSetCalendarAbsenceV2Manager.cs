/*
 * Declares a query of absence types whose search argument may be omitted and then defaults to
 * empty.
 */
namespace LanreVex.WebApiDomain.Managers.Interfaces.v2;

using LanreVex.WebApiDomain.Models.WorkHours;

public interface IVHrSetCalendarAbsenceV2Manager
{
    IQueryable<VHrSetCalendarAbsence> GetAbsenceTypes(string search = "");
}
