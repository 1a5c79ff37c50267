/*
 * Offers a searchable list of suffix lookup values, sorted by the suffix text.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VHrLookSuffixManager : BaseManager<VHrLookSufix>, IVHrLookSuffixManager
{
    public VHrLookSuffixManager(PantheonDbContext context) : base(context)
    {
    }

    IQueryable<VHrLookSufix> IVHrLookSuffixManager.Get(string search)
    {
        // The search ignores case because both sides are lowercased; a null or empty search
        // returns every row.
        return DbEntitySet.Where(x => string.IsNullOrEmpty(search) || x.AcSufix.ToLower().Contains(search.ToLower()))
            .OrderBy(o => o.AcSufix);
    }

}
