/*
 * Serves a key search over VPxPosxstorno rows, ordered by AcKeyView and capped at
 * TypeaheadHelper.MaxFilterTake.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

using LanreVex.WebApiLibs.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApiDomain.Managers;

public class VPxPosxstornoManager : BaseManager<VPxPosxstorno>, IVPxPosxstornoManager
{
    public VPxPosxstornoManager(PantheonDbContext context) : base(context)
    {
    }

    IQueryable<VPxPosxstorno> IVPxPosxstornoManager.GetFiltered(string acKey)
    {
        Expression<Func<VPxPosxstorno, bool>> search = default;
        if (!string.IsNullOrEmpty(acKey))
        {
            // Any non-empty key matches rows whose key equals it or starts with it, in either key
            // column.
            search = s => s.AcKey == acKey || s.AcKeyView == acKey || s.AcKey.StartsWith(acKey) || s.AcKeyView.StartsWith(acKey);
        }

        // A 13-character key replaces that search with a range. For example, "2330000000045" keeps
        // keys starting "23300" whose eight characters from position 5 are at most 45. A key with
        // dashes is reformatted first.
        if (acKey?.Length == 13)
        {
            if (acKey.Contains("-"))
            {
                acKey = AcKeyHelper.Format(acKey);
            }

            search = s => s.AcKey.StartsWith(acKey.Substring(0, 5)) && Convert.ToInt32(s.AcKey.Substring(5, 8)) <= Convert.ToInt32(acKey.Substring(5, 8));
        }
        return Get(out var totalRows, out var totalPages, search, null, o => o.OrderBy(s => s.AcKeyView), null, null, TypeaheadHelper.MaxFilterTake);
    }
}
