/*
 * Time settings for one day of a record identified by AnQid; the bounds are passed as strings, not
 * as time values.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SetTimeRecord
    {
        public int AnQid { get; set; }
        public int Day { get; set; }
        public string IncBeforeStart { get; set; }
        public string IncAfterEnd { get; set; }
        public string MandatoryAttenBegin { get; set; }
        public string MandatoryAttenEnd { get; set; }
    }
}
