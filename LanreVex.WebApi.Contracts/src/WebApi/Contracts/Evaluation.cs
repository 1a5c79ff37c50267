/*
 * Four unrelated data contracts with no behaviour: a key paired with a JSON payload held as a raw
 * string, a transaction row with two decimal amount columns and a date, an evaluation row, and a
 * name-and-type category. Evaluation rows reach clients inside the Evaluations list of
 * PrsnEvaluation.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class LPFRUpdateInvoiceModel
    {
        public string AcKey { get; set; }

        /// <summary>
        /// Json stays a plain string; nothing in this type parses or checks it.
        /// </summary>
        public string Json { get; set; }
    }

    public class MoveTransItem
    {
        public string Temeljnica { get; set; }

        public int Zap { get; set; }

        public string Konto { get; set; }

        /// <summary>
        /// Breme and Dobro are separate decimal columns, and nothing here balances one against the
        /// other.
        /// </summary>
        public decimal Breme { get; set; }

        public decimal Dobro { get; set; }

        public string Veza { get; set; }

        public DateTime Datum { get; set; }
    }

    public class Evaluation
    {
        public int AnQId { get; set; }

        public string Worker { get; set; }

        public int JobId { get; set; }

        public string Period { get; set; }

        public string SetEval { get; set; }

        public string Type { get; set; }

        public string SetEval2 { get; set; }

        public string Type2 { get; set; }

        public decimal Ponder { get; set; }

        public string Description { get; set; }

        public string Appraiser { get; set; }

        public string DescApp { get; set; }

        public decimal Points { get; set; }

        public bool Updated { get; set; }

        public int IntId { get; set; }

        public int ParId { get; set; }
    }

    public class EvaluationCategory
    {
        public string Name { get; set; }

        public string Type { get; set; }
    }
}
