/*
 * Lists overtime reasons as LookupItemResponse items. searchTerm is optional, and the result is an
 * IEnumerable rather than a query.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.WorkHours.Interfaces
{
    public interface ITHrSetOvertimeReasonManager
    {
        IEnumerable<LookupItemResponse> GetOvertimeReasons(string searchTerm = "");
    }
}
