/*
 * Reads employment type rows, either through a name search ordered by name or through an exact
 * name match.
 */
using Microsoft.EntityFrameworkCore;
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

        public IQueryable<VHrSetEmployType> Get(string search = "")
        {
            return DbEntitySet.Where(x => string.IsNullOrEmpty(search) || x.AcName.Contains(search)).OrderBy(x => x.AcName);
        }

        public VHrSetEmployType GetByName(string employmentType)
        {
            // Returns null when no row has exactly that name.
            return DbEntitySet.Where(x => x.AcName == employmentType).FirstOrDefault();
        }
    }
}
