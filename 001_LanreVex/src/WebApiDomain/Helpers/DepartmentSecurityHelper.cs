/*
 * Looks up delete permission for a single order by running an embedded SQL script through SpCall
 * and keeping the first row whose AcKey matches.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System.Linq;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class DepartmentSecurityHelper
    {
        public static DeletePermissionResponse GetDepartmentSecurityForOrder(this DbContext context, string acKey)
        {
            var script = SqlResourceHelper.GetResourceContent("Orders.OrderDepartmentDeletePermission");
            // The result is null when no row matches, and also when ExecuteScript caught an error
            // and returned an empty query.
            return SpCall.WithContext(context)
                .WithSql(script)
                .ExecuteScript<DeletePermissionResponse>()
                .AsNoTracking()
                .FirstOrDefault(x => x.AcKey == acKey);
        }
    }
}
