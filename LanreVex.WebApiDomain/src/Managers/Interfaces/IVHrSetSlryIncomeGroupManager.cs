/*
 * Offers a search over VHrSetSlryIncomeGroup records as a composable query, with the search string
 * defaulting to empty.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IVHrSetSlryIncomeGroupManager
{
    IQueryable<VHrSetSlryIncomeGroup> Get(string search = "");
}
