/*
 * Extension methods that look up order delete permissions and document-type security. The order
 * checks load named SQL from resources, run it through SpCall as an untracked query, and take the
 * first row whose AcKey matches, or null. Document-type security comes from a table function keyed
 * by the current user's auth id.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class DepartmentSecurityHelper
    {
        public static DeletePermissionResponse GetDepartmentSecurityForOrder(this DbContext context, string acKey)
        {
            var sql = SqlResourceHelper.GetResourceContent("Orders.OrderDepartmentDeletePermission");

            // FirstOrDefault is composed onto the raw SQL, so EF Core runs the script as a
            // subquery and filters it in the database. This means the resource script has to be a
            // composable SELECT.
            var result = SpCall
                .WithContext(context)
                .WithSql(sql)
                .ExecuteScript<DeletePermissionResponse>()
                .AsNoTracking()
                .FirstOrDefault(x => x.AcKey == acKey);

            return result;
        }
    }

    public static class DocTypeSecurityHelper
    {
        public static FPaSetDoctypeSecurity GetDocTypeSecurity(this PantheonDbContext context, string docType)
        {
            // Include loads VpaSetDocType with each row. This query is tracked and returns null
            // when no doc type matches.
            return context
                .fPA_SetDoctypeSecurity(context.GetUserAuthId())
                .Include(i => i.VpaSetDocType)
                .FirstOrDefault(x => x.AcDocType == docType);
        }

        public static IQueryable<FPaSetDoctypeSecurity> GetDocTypeSecurity(this PantheonDbContext context)
        {
            // No query runs here. The untracked IQueryable executes only when the caller
            // enumerates it.
            return context
                .fPA_SetDoctypeSecurity(context.GetUserAuthId())
                .AsNoTracking();
        }
    }

    public static class WarehouseSecurityHelper
    {
        public static DeletePermissionResponse GetWarehouseSecurityForOrder(this DbContext context, string acKey)
        {
            // This works the same way as the department check, but uses the warehouse script.
            var sql = SqlResourceHelper.GetResourceContent("Orders.OrderWarehouseDeletePermission");

            var result = SpCall
                .WithContext(context)
                .WithSql(sql)
                .ExecuteScript<DeletePermissionResponse>()
                .AsNoTracking()
                .FirstOrDefault(x => x.AcKey == acKey);
            return result;
        }
    }
}
