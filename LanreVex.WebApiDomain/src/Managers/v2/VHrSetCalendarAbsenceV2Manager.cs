/*
 * Lists absence type rows, optionally narrowed by a substring of AcSetOf.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.WorkHours;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class VHrSetCalendarAbsenceV2Manager : BaseManager<VHrSetCalendarAbsence>, IVHrSetCalendarAbsenceV2Manager
    {
        public VHrSetCalendarAbsenceV2Manager(PantheonDbContext context) : base(context)
        {

        }

        public IQueryable<VHrSetCalendarAbsence> GetAbsenceTypes(string search = "")
        {
            // No lowercasing is done here, so case handling follows the database's comparison
            // rules.
            return DbEntitySet.Where(x => string.IsNullOrEmpty(search) || x.AcSetOf.Contains(search));
        }
    }
}
