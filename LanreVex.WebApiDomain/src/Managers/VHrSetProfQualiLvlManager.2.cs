/*
 * Builds a query over professional qualification levels for a search box, ordered by AnQid; a null
 * or empty term returns every level.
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
            // AcName is lowered before the Contains test, so the comparison runs on the lowercase
            // name.
            return DbEntitySet.Where(x => string.IsNullOrEmpty(searchTerm) || x.AcName.ToLower().Contains(searchTerm))
                      .OrderBy(x => x.AnQid);
        }
    }
}
