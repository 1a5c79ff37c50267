/*
 * One salary preparation grid row: key, period, and payment and calculation dates as strings, plus
 * a name, worker and Posted flag.
 */
namespace LanreVex.BackOffice.Models
{
    public class SalaryPrepGridData
    {
        public string AcKey { get; set; }
        public string Period { get; set; }
        public string PaymentDate { get; set; }
        public string CalcDate { get; set; }
        public string Name { get; set; }
        public bool Posted { get; set; }
        public string Worker { get; set; }
    }
}
