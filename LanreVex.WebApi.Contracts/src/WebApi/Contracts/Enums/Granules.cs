/*
 * Names the application's granules by code and resolves a granule from an identifier string. The
 * private list fixes the order of AllGranules. It also decides which code a lookup returns,
 * because GetGranuleTypeByIdent takes the first match.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Contracts.Enums
{
    public static class Granules
    {
        public const string TravelOrderGranule = "GR_TO";
        public const string DocumentsTasksGranule = "GR_DT";
        public const string WorkRosterGranule = "GR_WR";
        public const string B2BGranule = "GR_B2B";
        public const string DashboardGranule = "GR_BI";
        public const string ServiceFieldGranule = "GR_ST";
        public const string InventoryFixedAssetsGranule = "GR_IOS";
        public const string Inventory = "GR_IN";
        private static List<string> _granuleList = new List<string>
            {
                TravelOrderGranule,
                DocumentsTasksGranule,
                WorkRosterGranule,
                B2BGranule,
                DashboardGranule,
                ServiceFieldGranule,
                InventoryFixedAssetsGranule,
                Inventory
            };

        /// <summary>
        /// Joined again on each read, giving "GR_TO,GR_DT,GR_WR,GR_B2B,GR_BI,GR_ST,GR_IOS,GR_IN".
        /// </summary>
        public static string AllGranules => string.Join(",", _granuleList);

        public static string GetGranuleTypeByIdent(string ident)
        {
            // A null ident throws here, and an identifier shorter than six characters returns
            // null.
            if (ident.Length < 6)
            {
                return null;
            }

            string granuleIdent = "";
            // Keeps the characters between the first four and the last three; for "abcdB2Bxyz"
            // this gives "B2B". At length 6 or 7 nothing is kept.
            for (var i = 4; i < ident.Length - 3; i++)
            {
                granuleIdent += ident[i];
            }


            // Matches on the ending, so "B2B" yields "GR_B2B". An empty middle matches every entry
            // and yields "GR_TO", and no match yields null.
            var granuleType = _granuleList.FirstOrDefault(m => m.EndsWith(granuleIdent));

            return granuleType;
        }
    }
}
