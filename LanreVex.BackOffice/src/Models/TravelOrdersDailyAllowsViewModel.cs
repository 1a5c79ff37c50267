/*
 * Holds a travel order key with its daily allowance list and one working allowance. Both
 * constructors give an empty list and a new single item; anNo is never set, so it stays zero.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class TravelOrdersDailyAllowsViewModel
    {
        public string acKey { get; set; }
        public IEnumerable<TravelOrderDailyAllow> travelOrderDailyAllowsList { get; set; }
        public TravelOrderDailyAllow travelOrderDailyAllowSingle { get; set; }

        public int anNo { get; set; }

        public TravelOrdersDailyAllowsViewModel()
        {
            acKey = "";
            travelOrderDailyAllowsList = new List<TravelOrderDailyAllow>();
            travelOrderDailyAllowSingle = new TravelOrderDailyAllow();
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor instead, so this one
        /// runs only when an acKey is passed.
        /// </summary>
        public TravelOrdersDailyAllowsViewModel(string acKey = "")
        {
            this.acKey = acKey;
            travelOrderDailyAllowsList = new List<TravelOrderDailyAllow>();
            travelOrderDailyAllowSingle = new TravelOrderDailyAllow();
        }


    }
}
