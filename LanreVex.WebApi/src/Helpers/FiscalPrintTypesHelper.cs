using System.Linq;
namespace LanreVex.WebApi.Helpers
{
    /// <summary>
    /// Helper for obtaining Fiscally Confirmed Types.
    /// </summary>
    public static class FiscalPrintTypesHelper
    {
        private static readonly string[] wholesaleFiscallyConfirmedTypes =
        { "705", "706", "2S6" };
        private static readonly string[] buyerOrderFiscallyConfirmedTypes =
        { "707", "708", "2S7" };
        private static readonly string[] advanceFiscallyConfirmedTypes =
        { "709", "710", "2S8" };
        /// <summary>
        /// Check for fiscally confirmed type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsFiscallyConfirmedType(string type)
        {
            // Exact, case-sensitive match against the wholesale, buyer order and advance type
            // codes; null matches none.
            return wholesaleFiscallyConfirmedTypes.Any(x => x == type) ||
                buyerOrderFiscallyConfirmedTypes.Any(x => x == type) ||
                advanceFiscallyConfirmedTypes.Any(x => x == type);
        }


    }
}
