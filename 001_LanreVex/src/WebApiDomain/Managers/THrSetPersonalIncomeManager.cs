/*
 * Returns the personal income setting rows from the injected context as a query that runs only
 * when the caller enumerates it.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetPersonalIncomeManager : BaseManager<THrSetPersonalIncome>, ITHrSetPersonalIncomeManager
    {
        public THrSetPersonalIncomeManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<THrSetPersonalIncome> Get()
        {
            // No ordering is applied, so callers cannot rely on the order of the rows.
            return DbEntitySet;
        }
    }
}
