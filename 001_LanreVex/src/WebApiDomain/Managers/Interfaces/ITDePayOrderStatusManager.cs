/*
 * Declares one method that returns pay order statuses as LookupItemResponse entries.
 */
using System.Collections.Generic;

using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITDePayOrderStatusManager
    {
        IEnumerable<LookupItemResponse> GetPayOrderStatuses();
    }
}
