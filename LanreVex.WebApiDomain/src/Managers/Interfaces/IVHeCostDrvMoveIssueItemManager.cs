/*
 * Returns a composable query of VHeCostDrvMoveIssueItem rows, chosen by a CaseListRequest together
 * with a costDrv string.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHeCostDrvMoveIssueItemManager
    {
        IQueryable<VHeCostDrvMoveIssueItem> GetFinancialReviews(CaseListRequest request, string costDrv);
    }
}
