/*
 * Holds an AcKey with a list of TravelOrderDistance entries and one single entry. Both
 * constructors start with an empty list and a fresh entry, so neither is null.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class TravelOrderNoteViewModel
    {
        public string AcKey { get; set; }
        public List<TravelOrderDistance> travelOrderNoteList { get; set; }
        public TravelOrderDistance travelOrderNoteSingle { get; set; }

        public TravelOrderNoteViewModel()
        {
            this.AcKey = "";
            this.travelOrderNoteList = new List<TravelOrderDistance>();
            this.travelOrderNoteSingle = new TravelOrderDistance();
        }

        /// <summary>
        /// A plain new TravelOrderNoteViewModel() binds to the parameterless constructor, so this
        /// one runs only when an argument is passed.
        /// </summary>
        public TravelOrderNoteViewModel(string acKey = "")
        {
            this.AcKey = acKey;
            this.travelOrderNoteList = new List<TravelOrderDistance>();
            this.travelOrderNoteSingle = new TravelOrderDistance();
        }
    }
}
