using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class VHrSetEmployTypeV2Manager : BaseManager<VHrSetEmployType>, IVHrSetEmployTypeV2Manager
    {
        public VHrSetEmployTypeV2Manager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Gets employment types with optional filtering for v2 API
        /// </summary>
        /// <param name="search">Search term to filter employment types by name</param>
        /// <returns>IQueryable of filtered employment types</returns>
        public IQueryable<VHrSetEmployType> Get(string search = "")
        {
            // A null or empty search returns all types. The name match has no lower-casing, so
            // case handling follows the database. Results are sorted by name.
            var query = DbEntitySet
                .Where(x => string.IsNullOrEmpty(search) || x.AcName.Contains(search))
                .OrderBy(x => x.AcName);
            return query;
        }

        public VHrSetEmployType GetByName(string employmentType)
        {
            // Exact name match. Returns null when nothing matches, and an unordered first row when
            // several share the name.
            return DbEntitySet.Where(x => x.AcName == employmentType).FirstOrDefault();
        }
    }
}
