/*
 * Evaluation data grouped by worker. EvaluationData wraps a worker, a SumPoints flag and a
 * sequence of PrsnEvaluation headers, and each header holds its own list of Evaluation rows.
 * SumPoints exists on both the wrapper and each header, and nothing here keeps the two in step.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class EvaluationData
    {
        public string Worker { get; set; }

        public bool SumPoints { get; set; }

        public IEnumerable<PrsnEvaluation> PrsnEvalutions { get; set; }
    }

    public class PrsnEvaluation
    {
        public int AnQId { get; set; }

        public string Worker { get; set; }

        public string Period { get; set; }

        public string PeriodTo { get; set; }

        public string Revalue { get; set; }

        public string Appraiser { get; set; }

        public string Description { get; set; }

        public string Status { get; set; }

        public int JobId { get; set; }

        public List<Evaluation> Evaluations { get; set; }

        public bool Updated { get; set; }

        public int Periodical { get; set; }

        public bool SumPoints { get; set; }
    }
}
