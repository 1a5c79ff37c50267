/*
 * Supplies VHrSetPrsnStatus rows for filter dropdowns as an IQueryable, and the search argument is
 * optional.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IVHrSetPrsnStatusV2Manager
    {
        IQueryable<VHrSetPrsnStatus> GetFilterDropdownData(string search = "");
    }
}
