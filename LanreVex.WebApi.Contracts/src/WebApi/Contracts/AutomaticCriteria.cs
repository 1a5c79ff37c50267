/*
 * Holds one automatic criterion: a text plus two optional day counts, either of which may be null.
 */
namespace LanreVex.WebApi.Contracts
{
    public class AutomaticCriteria
    {
        public string AcText { get; set; }
        public decimal? AnDays { get; set; }
        public int? AnDaysPerYear { get; set; }
    }
}
