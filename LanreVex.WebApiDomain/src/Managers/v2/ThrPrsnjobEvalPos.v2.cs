/*
 * Reads and edits the position lines of a worker's job evaluation. Both queries filter by worker
 * and job, one also by period, and return newest anQId first without running. Update rewrites one
 * line from the submitted evaluation and recomputes points only when a second mark is given; the
 * caller saves it. Delete removes lines and saves at once.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class ThrPrsnjobEvalPosV2Manager : BaseManager<ThrPrsnjobEvalPos>, IThrPrsnjobEvalPosV2Manager
    {
        public ThrPrsnjobEvalPosV2Manager(PantheonDbContext context) : base(context)
        {
        }
        public IQueryable<ThrPrsnjobEvalPos> GetEvaluationByWorker(EvaluationRequest request)
        {
            return Context.ThrPrsnjobEvalPos.Where(q => q.acWorker == request.Worker && q.anjobID == request.JobId).OrderByDescending(q => q.anQId);
        }

        public IQueryable<ThrPrsnjobEvalPos> GetEvaluationByPrsnEval(string worker, string period, int jobId)
        {
            return Context.ThrPrsnjobEvalPos.Where(q => q.acWorker == worker && q.acPeriod == period && q.anjobID == jobId).OrderByDescending(q => q.anQId);
        }

        public void Update(WebApi.Contracts.Evaluation evaluation, int userId, decimal revalue, decimal allPonder, bool sumPoints = false)
        {
            // The line must exist; when no anQId matches, eval is null and the first assignment
            // below throws.
            var eval = Context.ThrPrsnjobEvalPos.FirstOrDefault(q => q.anQId == evaluation.AnQId);

            if (string.IsNullOrEmpty(evaluation.SetEval2))
            {
                // Clearing the second mark leaves anPoints as it was.
                eval.acSetEval2 = "";
                eval.acType2 = "";
            }
            else
            {
                eval.acSetEval2 = evaluation.SetEval2;
                eval.acType2 = "2";

                // With sumPoints, revalue 4 and ponder 0.25 give 1; otherwise revalue 4, allPonder
                // 2 and ponder 0.5 give 1, and an allPonder of 0 throws DivideByZeroException.
                if (sumPoints)
                    eval.anPoints = revalue * eval.anPonder;
                else
                    eval.anPoints = revalue / allPonder * eval.anPonder;
            }

            eval.acDescApp = evaluation.DescApp;
            eval.acDescription = evaluation.Description;

            eval.adTimeChg = DateTime.Now;
            eval.anUserChg = userId;
            // anRevalue is stored even when the second mark was cleared.
            eval.anRevalue = revalue;
        }

        public void Delete(IEnumerable<ThrPrsnjobEvalPos> evaluations)
        {
            Context.ThrPrsnjobEvalPos.RemoveRange(evaluations);
            Context.SaveChanges();
        }
    }
}
