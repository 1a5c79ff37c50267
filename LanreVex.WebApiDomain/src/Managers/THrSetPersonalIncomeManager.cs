/*
 * Exposes the THrSetPersonalIncome entity set as a query through the context given to the
 * constructor, with no sorting applied.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetPersonalIncomeManager : BaseManager<THrSetPersonalIncome>, ITHrSetPersonalIncomeManager
    {
        public THrSetPersonalIncomeManager(PantheonDbContext context)
            : base(context)
        {
        }

        public IQueryable<THrSetPersonalIncome> Get()
        {
            // No OrderBy is applied here, so the row order is unspecified. Callers needing a
            // stable order must sort the query themselves.
            return DbEntitySet;
        }
    }
}
