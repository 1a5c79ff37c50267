/*
 * Serves municipality typeahead searches from a view, and single-record lookups by code from the
 * manager's entity set.
 */
using System.Linq;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class MunicipManager : GDPRManager<THrSetMunicip>, IMunicipManager
    {
        public MunicipManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<VHrSetMunicip> GetFiltered(string search)
        {
            // Rows without a code are skipped. An empty search keeps the rest; otherwise the code
            // or name must start with it. Results are ordered by code and capped at
            // TypeaheadHelper.MaxFilterTake.
            return Context.VHrSetMunicip
                .Where(x => !string.IsNullOrEmpty(x.AcMunicipCode) && (!string.IsNullOrEmpty(search) ? x.AcMunicipCode.StartsWith(search) || x.AcName.StartsWith(search) : true))
                .OrderBy(o => o.AcMunicipCode)
                .Take(TypeaheadHelper.MaxFilterTake);
        }
        
        THrSetMunicip IMunicipManager.GetById(string id) =>
            DbEntitySet.SingleOrDefault(x => x.AcMunicipCode == id);
    }
}
