/*
 * Builds the lookup list for a travel-order print choice, pairing fixed codes with localized texts
 * from Localizer.Loc. Each call creates a new list of 27 entries, so the texts are read at call
 * time and callers may change their copy freely.
 */
using LanreVex.WebApi.Contracts;
using LanreVex_Data.Localizations;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Helpers
{
    public class TravelOrdersPrintHelper
    {
        /// <summary>
        /// Entries keep the order written, not sorted by code: the lettered variants follow their
        /// base code (B6A to B6E and B6W after B06, B9A after B09), and B6W comes before B6D. The
        /// codes use upper-case letters, such as "B6A", while the matching resource names use lower
        /// case.
        /// </summary>
        public static List<LookupItemResponse> GetIREKLookupItems()
        {
            var items = new List<LookupItemResponse>
            {
                new LookupItemResponse("B01", Localizer.Loc.B01IREK),
                new LookupItemResponse("B02", Localizer.Loc.B02IREK),
                new LookupItemResponse("B03", Localizer.Loc.B03IREK),
                new LookupItemResponse("B04", Localizer.Loc.B04IREK),
                new LookupItemResponse("B05", Localizer.Loc.B05IREK),
                new LookupItemResponse("B06", Localizer.Loc.B06IREK),
                new LookupItemResponse("B6A", Localizer.Loc.B6aIREK),
                new LookupItemResponse("B6B", Localizer.Loc.B6bIREK),
                new LookupItemResponse("B6C", Localizer.Loc.B6cIREK),
                new LookupItemResponse("B6W", Localizer.Loc.B6wIREK),
                new LookupItemResponse("B6D", Localizer.Loc.B6dIREK), 
                new LookupItemResponse("B6E", Localizer.Loc.B6eIREK),   
                new LookupItemResponse("B07", Localizer.Loc.B07IREK),
                new LookupItemResponse("B08", Localizer.Loc.B08IREK),
                new LookupItemResponse("B09", Localizer.Loc.B09IREK),
                new LookupItemResponse("B9A", Localizer.Loc.B9aIREK),
                new LookupItemResponse("B10", Localizer.Loc.B10IREK),
                new LookupItemResponse("B11", Localizer.Loc.B11IREK),
                new LookupItemResponse("B12", Localizer.Loc.B12IREK),
                new LookupItemResponse("B13", Localizer.Loc.B13IREK), 
                new LookupItemResponse("B14", Localizer.Loc.B14IREK),
                new LookupItemResponse("B15", Localizer.Loc.B15IREK),
                new LookupItemResponse("B16", Localizer.Loc.B16IREK),
                new LookupItemResponse("B17", Localizer.Loc.B17IREK),
                new LookupItemResponse("B18", Localizer.Loc.B18IREK),
                new LookupItemResponse("B19", Localizer.Loc.B19IREK), 
                new LookupItemResponse("B20", Localizer.Loc.B20IREK)
            };

            return items;
        }
    }
}
