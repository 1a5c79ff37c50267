/*
 * Codebook row whose fields are all strings, including AnPriceTo and AcCurrency.
 */
namespace LanreVex.WFApi.Contracts
{
    public class ImportDailyWage : ImportCodebook
    {
        public string AcDailyAllow { get; set; }
        public string AcName { get; set; }
        public string AnPriceTo { get; set; }
        public string AcCurrency { get; set; }
    }
}
