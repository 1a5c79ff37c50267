/*
 * Fetches the current user's security row for one item category from fHE_SetItemCategSecurity,
 * matching on AcClassif. The result is null when no row matches, and AuthUserID must hold a value.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class SetItemCategSecurityHelper
    {
        public static SetItemCategSecurity GetSetItemCategorySecurity(this PantheonDbContext context, string setItemCateg)
        {
            return context.Set<SetItemCategSecurity>()
                .FromSql($"select * from fHE_SetItemCategSecurity({context.AuthUserID.Value}, NULL)")
                .AsNoTracking()
                .FirstOrDefault(x => x.AcClassif == setItemCateg);
        }
    }
}
