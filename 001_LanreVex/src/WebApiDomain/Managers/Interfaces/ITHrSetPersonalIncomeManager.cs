/*
 * Contract exposing THrSetPersonalIncome rows as an unfiltered queryable for callers to compose.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    
    public interface ITHrSetPersonalIncomeManager
    {
        IQueryable<THrSetPersonalIncome> Get();
    }
}
