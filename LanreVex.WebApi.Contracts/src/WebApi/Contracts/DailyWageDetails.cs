/*
 * Groups a named daily allowance with its list of DailyWageValue entries, which may be null.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class DailyWageDetails
    {
        public string DailyAllow { get; set; }
        public string Name { get; set; }
        public List<DailyWageValue> DailyWages { get; set; }
    }
}
