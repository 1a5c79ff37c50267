/*
 * Returns the AcText of every vacation-formula setting whose AcName equals criteria, as a
 * materialized list that is empty when nothing matches.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetVacationFormulaManager : BaseManager<THrSetVacationFormula>, ITHrSetVacationFormulaManager
    {
        public THrSetVacationFormulaManager(PantheonDbContext context) : base(context)
        {
        }
        public IEnumerable<string> GetAutomaticCriteria(string criteria)
        {
            return DbEntitySet.Where(x => x.AcName == criteria).Select(x => x.AcText).ToList();
        }
    }
}
