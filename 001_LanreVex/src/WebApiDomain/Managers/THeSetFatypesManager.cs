/*
 * Provides a typeahead lookup of THeSetFatypes rows by AcSetOf prefix, ordered by that code and
 * capped at TypeaheadHelper.MaxFilterTake results.
 */
using System.Linq;

using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetFatypesManager : BaseManager<THeSetFatypes>, ITHeSetFatypesManager
    {
        public THeSetFatypesManager(PantheonDbContext context)
            : base(context)
        {
        }

        IQueryable<THeSetFatypes> ITHeSetFatypesManager.GetFiltered(string search)
        {
            // The query is returned unexecuted, so the caller can project or enumerate it.
            return DbEntitySet
                .Where(x => x.AcSetOf.StartsWith(search))
                .OrderBy(o => o.AcSetOf)
                .Take(TypeaheadHelper.MaxFilterTake);
        }
    }
}
