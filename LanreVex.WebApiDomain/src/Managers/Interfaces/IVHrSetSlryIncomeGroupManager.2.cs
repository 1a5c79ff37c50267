/*
 * Returns VHrSetSlryIncomeGroup rows as a composable query; the search text defaults to empty.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVHrSetSlryIncomeGroupManager
    {
        IQueryable<VHrSetSlryIncomeGroup> Get(string search = "");
    }
}
