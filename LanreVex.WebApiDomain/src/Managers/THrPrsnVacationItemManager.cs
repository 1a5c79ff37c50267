/*
 * Reads a worker's vacation items for one year, with their formula, and turns each into an
 * AutomaticCriteria holding the formula text, the days and the days per year.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrPrsnVacationItemManager : BaseManager<THrPrsnVacationItem>, ITHrPrsnVacationItemManager
    {
        public THrPrsnVacationItemManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<AutomaticCriteria> GetAutomaticCriteria(string worker, int year)
        {
            // ToList runs the query first, so the Select below works on loaded objects; it reads
            // THrSetVacationFormula.AcText, which is why the formula navigation must be included.
            return DbEntitySet
                .Include(x => x.THrPrsnVacation)
                .Include(x => x.THrSetVacationFormula)
                .Where(x => x.AcWorker.Equals(worker) && x.AnYear == year)
                .ToList()
                .Select(x => new AutomaticCriteria
                {
                    AcText = x.THrSetVacationFormula.AcText,
                    AnDays = x.AnDays,
                    AnDaysPerYear = x.AnDaysPerYear
                });
        }
    }
}
