namespace LanreVex.WebApiDomain.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LanreVex.WebApi.Contracts;
    using LanreVex.WebApiDomain.Managers.Interfaces;
    using LanreVex.WebApiDomain.Models;

    /// <summary>
    /// Represents contract for working with My hr evaluation by position.
    /// </summary>
    public class ThrPrsnjobEvalPosManager : BaseManager<ThrPrsnjobEvalPos>, IThrPrsnjobEvalPosManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThrPrsnjobEvalPosManager"/> class.
        /// </summary>
        /// <param name="context">The database context.</param>
        public ThrPrsnjobEvalPosManager(PantheonDbContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Gets the evaluation by worker.
        /// </summary>
        /// <param name="worker">unique identifier of worker.</param>
        /// <param name="dateFrom">The date from.</param>
        /// <param name="dateTo">The date to.</param>
        /// <returns>collection of evaluations</returns>
        public IEnumerable<ThrPrsnjobEvalPos> GetEvaluationByWorker(string worker, string dateFrom = "", string dateTo = "")
        {
            // The date parameters are accepted but not applied; all evaluations of the worker are
            // returned, newest period first.
            return Context.ThrPrsnjobEvalPos.Where(q => q.acWorker == worker).OrderByDescending(q => q.acPeriod).ToList();
        }

        /// <summary>
        /// Updates the specified person evaluation.
        /// </summary>
        /// <param name="evaluation">model of person evaluation.</param>
        /// <param name="userId">id of user.</param>
        public void Update(Evaluation evaluation, int userId)
        {
            // Throws when no row has the identifier, because the lookup result is dereferenced
            // unchecked.
            ThrPrsnjobEvalPos data = Context.ThrPrsnjobEvalPos.FirstOrDefault(q => q.anQId == evaluation.AnQId);
            data.acSetEval2 = evaluation.SetEval2;
            data.acDescApp = evaluation.DescApp;
            // Only tracked; persisting is left to the caller saving the context.
            data.adTimeChg = DateTime.Now;
            data.anUserChg = userId;
            data.anPoints = evaluation.Points;
        }
    }
}
