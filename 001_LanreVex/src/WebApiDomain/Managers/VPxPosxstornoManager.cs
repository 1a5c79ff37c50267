/*
 * Builds a typeahead query over storno rows from a typed key, sorted by AcKeyView and capped at
 * TypeaheadHelper.MaxFilterTake. Any non-empty key matches AcKey or AcKeyView by equality or
 * prefix, but a 13-character key switches to a range match.
 */
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class VPxPosxstornoManager : BaseManager<VPxPosxstorno>, IVPxPosxstornoManager
    {
        public VPxPosxstornoManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<VPxPosxstorno> IVPxPosxstornoManager.GetFiltered(string acKey)
        {
            System.Linq.Expressions.Expression<Func<VPxPosxstorno, bool>> whereClause = null;
            // A null or empty key leaves whereClause null, so no key filter is passed.
            if (!string.IsNullOrEmpty(acKey))
            {
                whereClause = s => s.AcKey == acKey || s.AcKeyView == acKey ||
                                   s.AcKey.StartsWith(acKey) || s.AcKeyView.StartsWith(acKey);
            }

            // A 13-character key replaces the prefix filter. AcKey must share its first five
            // characters, and the number in characters 5–12 must not exceed the key's. Example:
            // key ABCDE00000042 matches ABCDE00000007 but not ABCDE00000100.
            if (acKey != null && acKey.Length == 13)
            {
                if (acKey.Contains("-"))
                {
                    // A key with a dash is first passed through AcKeyHelper.Format, and the prefix
                    // and number are then taken from the result.
                    acKey = AcKeyHelper.Format(acKey);
                }
                whereClause = s => s.AcKey.StartsWith(acKey.Substring(0,5)) &&
                                   Convert.ToInt32(s.AcKey.Substring(5,8)) <= Convert.ToInt32(acKey.Substring(5,8));
            }

            Func<IQueryable<VPxPosxstorno>, IOrderedQueryable<VPxPosxstorno>> orderByClause = o => o.OrderBy(s => s.AcKeyView);
            return Get(out var count, out var lastPage, whereClause, null, orderByClause, null, null, TypeaheadHelper.MaxFilterTake);
        }
    }
}
