namespace LanreVex.WebApiDomain.Managers
{
    using System.Collections.Generic;
    using System.Linq;
    using LanreVex.WebApiDomain.Managers.Interfaces;
    using LanreVex.WebApiDomain.Models;

    /// <summary>
    /// Represents contract for working with My hr evaluation grades.
    /// </summary>
    public class ThrSetEvalManager : BaseManager<THrSetEval>, IThrSetEvalManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThrSetEvalManager"/> class.
        /// </summary>
        /// <param name="context">The database context.</param>
        public ThrSetEvalManager(PantheonDbContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Gets the evaluation grades.
        /// </summary>
        /// <returns>collection of evaluation grades</returns>
        public IEnumerable<THrSetEval> GetEvaluationGrades()
        {
            // Only type "2" rows with status "T" are returned.
            return Context.THrSetEval.Where(q => q.acType == "2" && q.acStatus == "T").OrderBy(q => q);
        }

        /// <summary>
        /// Gets the evaluation categories.
        /// </summary>
        /// <returns>collection of evaluation grades</returns>
        public IEnumerable<THrSetEval> GetEvaluationCategories()
        {
            // Type "1" rows of any status, in identifier order.
            return Context.THrSetEval.Where(q => q.acType == "1").OrderBy(q => q.anQId);
        }
    }
}
