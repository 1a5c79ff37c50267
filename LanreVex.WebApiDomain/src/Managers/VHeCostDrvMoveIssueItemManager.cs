/*
 * Builds the filtered list of move and issue items for one cost driver, newest AdDate first, as a
 * query the caller can page or extend.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeCostDrvMoveIssueItemManager : BaseManager<VHeCostDrvMoveIssueItem>, IVHeCostDrvMoveIssueItemManager
    {
        public VHeCostDrvMoveIssueItemManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<VHeCostDrvMoveIssueItem> GetFinancialReviews(CaseListRequest request, string costDrv)
        {
            // An empty costDrv matches nothing. Keywords match case-insensitively as a substring
            // of any of five columns, and Customer must equal AcReceiver exactly. Both date bounds
            // are inclusive. A Status filter drops rows that have no VHeMoveOutNavigation.
            // Example: Keywords "ab" matches an AcName of "LAB".
            return DbEntitySet
                .Where(x => !string.IsNullOrEmpty(costDrv) &&
                    x.AcCostDrv == costDrv &&
                    (string.IsNullOrEmpty(request.Keywords) || x.AcKeyView.ToLower().Contains(request.Keywords.ToLower()) || x.AcKey.ToLower().Contains(request.Keywords.ToLower()) || x.AcName.ToLower().Contains(request.Keywords.ToLower()) || x.AcIdent.ToLower().Contains(request.Keywords.ToLower()) || x.AcDept.ToLower().Contains(request.Keywords.ToLower())) &&
                    (string.IsNullOrEmpty(request.Customer) || request.Customer.Equals(x.AcReceiver)) &&
                    (request.DateFrom == null || x.AdDate >= request.DateFrom) &&
                    (request.DateTo == null || x.AdDate <= request.DateTo) &&
                    (string.IsNullOrEmpty(request.Status) || (x.VHeMoveOutNavigation != null && x.VHeMoveOutNavigation.AcStatus == request.Status))
                    )
                .OrderByDescending(x => x.AdDate);
        }
    }
}
