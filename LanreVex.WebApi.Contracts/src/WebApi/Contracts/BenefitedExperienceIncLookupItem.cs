/*
 * Plain data holder pairing a string key and value with an integer increase.
 */
namespace LanreVex.WebApi.Contracts
{
    public class BenefitedExperienceIncLookupItem
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public int Increase { get; set; }
    }
}
