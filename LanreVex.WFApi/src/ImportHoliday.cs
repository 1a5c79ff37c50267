/*
 * Holiday codebook row with start and end dates kept as strings, a name, localization, set, an
 * optional year, canton and religion.
 */
namespace LanreVex.WFApi.Contracts
{
    public class ImportHoliday : ImportCodebook
    {
        public string AdDateStart { get; set; }
        public string AdDateEnd { get; set; }
        public string AcHoliday { get; set; }
        public string AcForLocalization { get; set; }
        public string AcSetOf { get; set; }
        public int? AnYear { get; set; }
        public string AcCanton { get; set; }
        public string AcReligion { get; set; }
    }
}
