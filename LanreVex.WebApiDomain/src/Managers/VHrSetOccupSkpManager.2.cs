/*
 * Returns occupation rows as a deferred query for lookup lists, optionally filtered to names
 * containing the search text.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetOccupSkpManager : BaseManager<VHrSetOccupSkp>, IVHrSetOccupSkpManager
    {
        public VHrSetOccupSkpManager(PantheonDbContext context) : base(context)
        { }

        public IQueryable<VHrSetOccupSkp> Get(string search = "")
        {
            // The filter is on AcName, but the ordering is on AcOccup rather than on the name
            // being searched.
            return DbEntitySet.Where(x => string.IsNullOrEmpty(search) || x.AcName.Contains(search)).OrderBy(x => x.AcOccup);
        }
    }
}
