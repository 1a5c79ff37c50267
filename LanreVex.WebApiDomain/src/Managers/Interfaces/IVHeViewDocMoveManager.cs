/*
 * Exposes two composable queries of VHeViewDocMove rows. One matches on a single key string passed
 * as ackey, and the other matches on both ackey and acWhereKey.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeViewDocMoveManager
    {
        IQueryable<VHeViewDocMove> GetByWhereKey(string ackey);

        IQueryable<VHeViewDocMove> GetByWhereAndAcKey(string ackey, string acWhereKey);
    }
}
