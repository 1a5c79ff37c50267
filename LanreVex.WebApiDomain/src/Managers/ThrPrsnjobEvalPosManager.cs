/*
 * Reads a worker's evaluation line items, newest period first, and updates one item. The update
 * sets its second evaluation set, description and revalue, plus the points derived from revalue
 * and the item's weight anPonder. Changes go to a tracked entity and are not saved here.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class ThrPrsnjobEvalPosManager : BaseManager<ThrPrsnjobEvalPos>, IThrPrsnjobEvalPosManager
    {
        public ThrPrsnjobEvalPosManager(PantheonDbContext context)
            : base(context)
        {
        }

        public IEnumerable<ThrPrsnjobEvalPos> GetEvaluationByWorker(string worker, string dateFrom = "", string dateTo = "")
        {
            IEnumerable<ThrPrsnjobEvalPos> prsnjobEvaluations = Context.ThrPrsnjobEvalPos
                .Where(q => q.acWorker == worker)
                .OrderByDescending(q => q.acPeriod)
                .ToList();

            return prsnjobEvaluations;
        }

        public void Update(Evaluation evaluation, int userId, decimal revalue, decimal allPonder, bool sumPoints = false)
        {
            ThrPrsnjobEvalPos thrPrsnjobEvalPos = Context.ThrPrsnjobEvalPos.FirstOrDefault(q => q.anQId == evaluation.AnQId);

            // An empty SetEval2 clears the second set and its type, and leaves anPoints as it was.
            if (string.IsNullOrEmpty(evaluation.SetEval2))
            {
                thrPrsnjobEvalPos.acSetEval2 = "";
                thrPrsnjobEvalPos.acType2 = "";
            }
            else
            {
                thrPrsnjobEvalPos.acSetEval2 = evaluation.SetEval2;
                thrPrsnjobEvalPos.acType2 = "2";

                // With sumPoints, revalue 4 and anPonder 0.3 give 1.2 points. Otherwise revalue is
                // first divided by allPonder, so revalue 4 and allPonder 2 with anPonder 0.5 give
                // 1.0. An allPonder of zero throws DivideByZeroException.
                if (sumPoints)
                    thrPrsnjobEvalPos.anPoints = revalue * thrPrsnjobEvalPos.anPonder;
                else
                    thrPrsnjobEvalPos.anPoints = (revalue / allPonder) * thrPrsnjobEvalPos.anPonder;
            }

            thrPrsnjobEvalPos.acDescApp = evaluation.DescApp;

            thrPrsnjobEvalPos.adTimeChg = DateTime.Now;
            thrPrsnjobEvalPos.anUserChg = userId;

            thrPrsnjobEvalPos.anRevalue = revalue;
        }
    }
}
