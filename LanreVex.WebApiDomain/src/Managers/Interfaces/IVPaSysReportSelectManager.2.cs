/*
 * Returns VPaSysReportSelect rows that match a list of form names as a composable query.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVPaSysReportSelectManager
    {
        IQueryable<VPaSysReportSelect> GetByFormNames(List<string> formNames);
    }
}
