/*
 * Converts between a VAT-obligee flag and a sale code: under Localization.Code.HR obligees map to
 * "1", under any other code to "D", and non-obligees always map to "K".
 */
using SELTATIX.Contracts.Enums;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class SaleMetHelper
    {
        public static string GetSaleMet(bool isVATObligee, Localization.Code localization)
        {
            if (localization == Localization.Code.HR)
            {
                return !isVATObligee ? "K" : "1";
            }
            else
            {
                return !isVATObligee ? "K" : "D";
            }
        }

        public static bool IsVATObligee(string saleMet, Localization.Code localization)
        {
            if (localization == Localization.Code.HR)
            {
                // Only the code that matches the localization counts, so "D" under HR reads as
                // false.
                return saleMet == "1";
            }
            else
            {
                return saleMet == "D";
            }
        }
    }
}
