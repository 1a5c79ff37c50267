/*
 * Returns the tHE_FinReport rows that fHE_FinReportSecurity, called without any user argument,
 * marks with anPermissionSelect = 1. The rows are sorted by acBalanceOfAcct and not tracked.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class FinReportSecurityHelper
    {
        public static IQueryable<THeFinReport> GetAuthorizedFinReportSecurity(this DbContext context)
        {
            const string script = "select F.* from tHE_FinReport F join dbo.fHE_FinReportSecurity() SEC on SEC.anFinReportID = F.anQId and SEC.anPermissionSelect = 1 order by acBalanceOfAcct";
                
            return context.Set<THeFinReport>().FromSqlRaw(script).AsNoTracking();
        }
    }
}
