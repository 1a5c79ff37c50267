/*
 * Fetches the current user's security row for one cost driver from fHE_CostDrvSecurity and returns
 * null when none matches. AuthUserID must hold a value.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class CostDrvSecurityHelper
    {
        public static CostDrvSecurity GetCostDrvSecurity(this PantheonDbContext context, string costDrv)
        {
            return context.Set<CostDrvSecurity>()
                .FromSql($"select * from fHE_CostDrvSecurity({context.AuthUserID.Value}, NULL)")
                .AsNoTracking()
                .FirstOrDefault(x => x.AcCostDrv == costDrv);
        }
    }
}
