using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class VHrSetPrsnStatusV2Manager : GDPRManager<VHrSetPrsnStatus>, IVHrSetPrsnStatusV2Manager
    {
        public VHrSetPrsnStatusV2Manager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Gets person statuses with optional filtering for v2 API
        /// </summary>
        /// <param name="search">Search term to filter statuses by name</param>
        /// <returns>IQueryable of filtered statuses</returns>
        public IQueryable<VHrSetPrsnStatus> GetFilterDropdownData(string search = "")
        {
            // A null or empty search returns all statuses, unordered. The substring match on
            // AcName has no lower-casing, so case handling is the database's.
            var query = DbEntitySet
                .Where(x => string.IsNullOrEmpty(search) || x.AcName.Contains(search));
            return query;
        }
    }
}
