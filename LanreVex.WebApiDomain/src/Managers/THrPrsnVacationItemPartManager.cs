/*
 * Reads the vacation item parts of one worker, year and period (matched against AnId) and maps
 * each to an AutomaticCriteria with the formula text, days and days per year.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrPrsnVacationItemPartManager : BaseManager<THrPrsnVacationItemPart>, ITHrPrsnVacationItemPartManager
    {
        public THrPrsnVacationItemPartManager(PantheonDbContext context) : base(context)
        {
        }
        public IEnumerable<AutomaticCriteria> GetAutomaticCriteriaForPeriod(string worker, int year, int period)
        {
            // The projection runs in memory after ToList, so it relies on the Include to have
            // loaded THrSetVacationFormula for every row.
            return DbEntitySet
                .Where(x => x.AcWorker.Equals(worker) && x.AnYear == year && x.AnId == period)
                .Include(x => x.THrSetVacationFormula)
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
