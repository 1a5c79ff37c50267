/*
 * Supplies VHrSetBooklet lookup items as an untracked, case-insensitive search over type and name.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetBookletManager : BaseManager<VHrSetBooklet>, IVHrSetBookletManager
    {
        public VHrSetBookletManager(PantheonDbContext context)
            : base(context)
        {
        }

        public IQueryable<VHrSetBooklet> GetBookletLookupItems(string searchTerm = "")
        {
            // Lowercasing both sides makes matching ignore case. The combined "type - name" test
            // lets a term cross the separator: type "A" and name "Main" give "a - main", which "a
            // - m" matches though neither field alone does. AsNoTracking keeps results out of the
            // context.
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(searchTerm) ||
                            x.AcType.ToLower().Contains(searchTerm.ToLower()) ||
                            x.AcName.ToLower().Contains(searchTerm.ToLower()) ||
                            (x.AcType.ToLower() + " - " + x.AcName.ToLower()).Contains(searchTerm.ToLower()))
                .AsNoTracking();
        }
    }
}
