/*
 * Returns VHrSetCalendarAbsence types as a composable IQueryable, and the search argument is
 * optional.
 */
using LanreVex.WebApiDomain.Models.WorkHours;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IVHrSetCalendarAbsenceV2Manager
    {
        IQueryable<VHrSetCalendarAbsence> GetAbsenceTypes(string search = "");
    }
}
