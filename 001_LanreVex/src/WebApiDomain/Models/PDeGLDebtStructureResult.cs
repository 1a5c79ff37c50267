/*
 * Holds one subject's row of a debt structure: a due total, ten period amounts and a sum. All of
 * them are non-nullable decimals that read as 0 when not filled.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class PDeGLDebtStructureResult
    {
        public string AcSubject { get; set; }
        public string AcSubjectName { get; set; }
        public string AcSubjectName2 { get; set; }
        public decimal Due { get; set; }
        public decimal Period1Amt { get; set; }
        public decimal Period2Amt { get; set; }
        public decimal Period3Amt { get; set; }
        public decimal Period4Amt { get; set; }
        public decimal Period5Amt { get; set; }
        public decimal Period6Amt { get; set; }
        public decimal Period7Amt { get; set; }
        public decimal Period8Amt { get; set; }
        public decimal Period9Amt { get; set; }
        public decimal Period10Amt { get; set; }
        /// <summary>
        /// PeriodSumAmt is stored as given and is not computed from the ten period fields, so a
        /// caller that changes a period must update it too.
        /// </summary>
        public decimal PeriodSumAmt { get; set; }
    }
}
