/*
 * Lists professional qualification levels ordered by AnQid, optionally narrowed by name.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetProfQualiLvlManager : BaseManager<VHrSetProfQualiLvl>, IVHrSetProfQualiLvlManager
    {
        public VHrSetProfQualiLvlManager(PantheonDbContext context) : base(context) { }

        public IQueryable<VHrSetProfQualiLvl> GetEducationProfQualiLevels(string searchTerm)
        {
            // Only AcName is lowercased before the match, and searchTerm is used as given. A null
            // or empty term returns all rows.
            return DbEntitySet.Where(x => string.IsNullOrEmpty(searchTerm) || x.AcName.ToLower().Contains(searchTerm))
                                .OrderBy(x => x.AnQid);
        }
    }
}
