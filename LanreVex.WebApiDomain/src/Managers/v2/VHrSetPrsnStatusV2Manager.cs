/*
 * Lists status rows for a filter dropdown, narrowed by an optional substring of the name.
 */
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

        public IQueryable<VHrSetPrsnStatus> GetFilterDropdownData(string search = "")
        {
            return DbEntitySet.Where(x => string.IsNullOrEmpty(search) || x.AcName.Contains(search));
        }
    }
}
