/*
 * Queries VPaSysReportSelect rows, restricted to a list of form names that the caller supplies.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVPaSysReportSelectManager
    {
        IQueryable<VPaSysReportSelect> GetByFormNames(List<string> formNames);
    }
}
