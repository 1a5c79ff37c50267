/*
 * Offers a searchable list of prefix lookup values, sorted by the prefix text.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VHrLookPrefixManager : BaseManager<VHrLookPrefix>, IVHrLookPrefixManager
{
    public VHrLookPrefixManager(PantheonDbContext context) : base(context)
    {
    }

    IQueryable<VHrLookPrefix> IVHrLookPrefixManager.Get(string search)
    {
        // The search ignores case because both sides are lowercased, so "dr" matches "Dr."; a null
        // or empty search returns every row.
        return DbEntitySet.Where(x => string.IsNullOrEmpty(search) ||x.AcPrefix.ToLower().Contains(search.ToLower()))
            .OrderBy(o => o.AcPrefix);
    }

}
