/*
 * Converts a cash operation code to localized text: "I" gives the initial deposit text, "W" the
 * withdrawal text, and any other value, null included, an empty string.
 */
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Helpers
{
    public static class WorkPlaceCashOperationTypeExtension
    {
        public static string ToWorkPlaceCashOperationString(this string data)
        {
            switch (data)
            {
                case "I":
                    return Localizer.Loc.InitialDeposit;
                case "W":
                    return Localizer.Loc.WithdrawDeposit;
                default:
                    return string.Empty;
            }
        }
    }
}
