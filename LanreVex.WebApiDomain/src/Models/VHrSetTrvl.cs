/*
 * Describes one acDailyAllow setting with name, type and country, plus a nullable value and field
 * bonus.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class VHrSetTrvl
    {
        public string acDailyAllow { get; set; }
        public string acName { get; set; }
        public decimal? anValue { get; set; }
        public decimal? anFieldBonus { get; set; }
        public string acType { get; set; }
        public string acCountry { get; set; }
    }
}
