/*
 * Holds one subject's amounts in ten numbered period columns plus Due and PeriodSumAmt. Nothing
 * here computes or checks the sum, so it holds whatever the code that fills it supplies.
 */
namespace LanreVex.WebApiDomain.Models
{
    public partial class PDeGLDebtStructureResult
    {
        public string AcSubject { get; set; }
        public string AcSubjectName { get; set; }
        public string AcSubjectName2 { get; set; }
        /// <summary>
        /// Every amount is a non-nullable decimal and reads as 0 when not set.
        /// </summary>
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
        public decimal PeriodSumAmt { get; set; }
    }
}
