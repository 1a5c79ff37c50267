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

        /// <summary>
        /// Gets absence types with optional filtering for v2 API
        /// </summary>
        /// <param name="search">Search term to filter absence types by set</param>
        /// <returns>IQueryable of filtered absence types</returns>
        public IQueryable<VHrSetCalendarAbsence> GetAbsenceTypes(string search = "")
        {
            // A null or empty search returns every absence type, unordered. AcSetOf is matched by
            // substring with no lower-casing, so case handling follows the database.
            var query = DbEntitySet
                .Where(x => string.IsNullOrEmpty(search) || x.AcSetOf.Contains(search));
            return query;
        }
    }
}
