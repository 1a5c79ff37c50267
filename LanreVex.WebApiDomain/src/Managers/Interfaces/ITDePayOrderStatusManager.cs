using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

/// <summary>
/// One call listing pay order statuses as LookupItemResponse entries.
/// </summary>
public interface ITDePayOrderStatusManager
{
    IEnumerable<LookupItemResponse> GetPayOrderStatuses();
}
