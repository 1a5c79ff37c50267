/*
 * Reads the current user's document-type permissions from the table-valued function
 * fPA_SetDoctypeSecurity, passing AuthUserID. AuthUserID must hold a value, or .Value throws.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class DocTypeSecurityHelper
    {
        public static IQueryable<VPaSetDocType> GetAuthorizedDocTypeSecurity(this PantheonDbContext context)
        {
            // Keeps only rows that grant select permission and returns their document-type
            // records, so the result lists the types the user may view.
            return context.Set<FPaSetDoctypeSecurity>()
                .FromSql($"select * from fPA_SetDoctypeSecurity({context.AuthUserID.Value}, NULL)")
                .AsNoTracking()
                .Where(x => x.AnPermissionSelect)
                .Include(i => i.VpaSetDocType)
                .Include(i => i.VpaSetDocType).ThenInclude(th => th.SetDocTypeDeNavigation)
                .Include(i => i.VpaSetDocType).ThenInclude(th => th.SetDocTypeHeNavigation)
                .Select(s => s.VpaSetDocType);
        }

        public static FPaSetDoctypeSecurity GetDocTypeSecurity(this PantheonDbContext context, string docType)
        {
            // Applies no permission filter. It returns the security row for the given document
            // type, or null, and leaves the flag checks to the caller.
            return context.Set<FPaSetDoctypeSecurity>()
                .FromSql($"select * from fPA_SetDoctypeSecurity({context.AuthUserID.Value}, NULL)")
                .AsNoTracking()
                .Include(i => i.VpaSetDocType)
                .FirstOrDefault(x => x.AcDocType == docType);
        }
    }
}
