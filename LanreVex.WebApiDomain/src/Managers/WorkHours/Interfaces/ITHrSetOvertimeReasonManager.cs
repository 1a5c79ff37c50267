/*
 * Declares overtime reasons returned as lookup items, with an optional search term that defaults
 * to empty.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.WorkHours.Interfaces;

public interface ITHrSetOvertimeReasonManager
{
    IEnumerable<LookupItemResponse> GetOvertimeReasons(string searchTerm = "");
}
