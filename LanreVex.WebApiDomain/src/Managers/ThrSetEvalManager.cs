/*
 * Reads evaluation settings from THrSetEval. Grades are type "2" rows with status "T"; categories
 * are type "1" rows ordered by anQId.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class ThrSetEvalManager : BaseManager<THrSetEval>, IThrSetEvalManager
    {
        public ThrSetEvalManager(PantheonDbContext context)
            : base(context)
        {
        }

        public IQueryable<THrSetEval> GetEvaluationGrades()
        {
            // Type "2" is the same code that ThrPrsnjobEvalPosManager.Update writes to acType2
            // when a second evaluation set is given.
            IQueryable<THrSetEval> evalGrades = Context.THrSetEval
                .Where(q => q.acType == "2" && q.acStatus == "T")
                .OrderBy(q => q);
            return evalGrades;
        }

        public IEnumerable<THrSetEval> GetEvaluationCategories()
        {
            IEnumerable<THrSetEval> evalGrades = Context.THrSetEval
                .Where(q => q.acType == "1")
                .OrderBy(q => q.anQId);
            return evalGrades;
        }
    }
}
