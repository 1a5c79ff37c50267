/*
 * Exposes three composable queries over VHeViewDocAdvance rows, each keyed by an acKey or
 * acWhereKey string. One of them is named for advance payment cancellations.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeViewDocAdvanceManager
    {
        IQueryable<VHeViewDocAdvance> GetByAcWhereKey(string acKey);

        IQueryable<VHeViewDocAdvance> GetAdvancePaymentCancelByAcKey(string acKey);

        IQueryable<VHeViewDocAdvance> GetAllByAcWhereKey(string acWhereKey);
    }
}
