/*
 * Holds a travel order key with its distance list, one working distance and a message. Both
 * constructors give an empty list and a new single item, and Message stays null.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class TravelOrdersDistancesViewModel
    {
        public string acKey { get; set; }
        public IEnumerable<TravelOrderDistance> travelOrderDistanceList { get; set; }
        public TravelOrderDistance travelOrderDistanceSingle { get; set; }
        public string Message { get; set; }

        public TravelOrdersDistancesViewModel()
        {
            acKey = "";
            travelOrderDistanceList = new List<TravelOrderDistance>();
            travelOrderDistanceSingle = new TravelOrderDistance();
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor, which yields the same
        /// empty state as passing "".
        /// </summary>
        public TravelOrdersDistancesViewModel(string acKey = "")
        {
            this.acKey = acKey;
            travelOrderDistanceList = new List<TravelOrderDistance>();
            travelOrderDistanceSingle = new TravelOrderDistance();
        }


    }
}
