/*
 * Maps a VAT-obligee flag to a sale code and back, per localization: obligees get "1" under
 * Code.SR and "D" elsewhere, and non-obligees get "K".
 */
using SELTATIX.Contracts.Enums.Localization;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class SaleMetHelper
    {
        public static string GetSaleMet(bool isVATObligee, Code localization)
        {
            return localization switch
            {
                Code.SR => isVATObligee ? "1" : "K",
                _ => isVATObligee ? "D" : "K"
            };
        }

        public static bool IsVATObligee(string saleMet, Code localization)
        {
            // Any other string, including "K" or null, reads as not obligee.
            return localization switch
            {
                Code.SR => saleMet == "1",
                _ => saleMet == "D"
            };
        }
    }
}
