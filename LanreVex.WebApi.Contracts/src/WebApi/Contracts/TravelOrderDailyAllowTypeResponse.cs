/*
 * Describes one daily allowance type: code, name, optional value and field bonus, type and
 * country.
 */
namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderDailyAllowTypeResponse
    {
        public string acDailyAllow { get; set; }
        public string acName { get; set; }
        public decimal? anValue { get; set; }
        public decimal? anFieldBonus { get; set; }
        public string acType { get; set; }
        public string acCountry { get; set; }
    }
}
