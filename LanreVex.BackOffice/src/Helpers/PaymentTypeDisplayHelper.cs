/*
 * Picks the label shown for a payment, based on the current user's localization and either a plain
 * payment type code or a fiscal group code. GetPaymentMethodDisplay checks its cases in order and
 * falls back to GetPaymentTypeDisplay only for Latin users with no fiscal group.
 */
using SELTATIX.Contracts.Enums;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Helpers
{
    public static class PaymentTypeDisplayHelper
    {
        public static string GetPaymentTypeDisplay(string paymentType)
        {
            // Cyrillic users see just two labels: "G" is cash, and every other value, null
            // included, is non-cash.
            if (CurrentUser.Localization == SELTATIX.Contracts.Enums.Localization.Code.Cyrillic)
            {
                return paymentType == "G" ? Localizer.Loc.PaymentCash : Localizer.Loc.PaymentNotCash;
            }
            switch (paymentType)
            {
                case "G":
                    return Localizer.Loc.PaymentCash;
                case "K":
                    return Localizer.Loc.PaymentCerditCard;
                default:
                    return Localizer.Loc.PaymentOther;
            }
        }

        public static string GetPaymentMethodDisplay(string fiscalGroup, string paymentType)
        {
            // An empty fiscal group falls back only for Latin users; for any other localization it
            // goes on and ends in an empty string.
            if (string.IsNullOrEmpty(fiscalGroup) && CurrentUser.Localization == Localization.Code.Latin)
                return GetPaymentTypeDisplay(paymentType);

            // A Cyrillic "G" gets its own cash label here, ahead of the general switch that other
            // Cyrillic codes reach.
            if (CurrentUser.Localization == Localization.Code.Cyrillic && fiscalGroup == "G")
                return Localizer.Loc.HrFiscalGroupCash;

            // RS uses numeric codes "0" to "6"; letter codes such as "G" give an empty string
            // here.
            if (CurrentUser.Localization == Localization.Code.RS)
            {
                switch (fiscalGroup)
                {
                    case "1":
                        return Localizer.Loc.CashPaymentRs_C;
                    case "2":
                        return Localizer.Loc.CardPaymentRs_C;
                    case "3":
                        return Localizer.Loc.CheckPaymentRs_C;
                    case "4":
                        return Localizer.Loc.WireTransferPaymentRs_C;
                    case "5":
                        return Localizer.Loc.VoucherPaymentRs_C;
                    case "6":
                        return Localizer.Loc.MobileMoneyPaymentRs_C;
                    case "0":
                        return Localizer.Loc.OtherNonCashPayment_C;
                    default:
                        return string.Empty;
                }
            }
            
            // Letter codes for the remaining localizations; "K" reuses the credit card label from
            // GetPaymentTypeDisplay.
            switch (fiscalGroup)
            {
                case "G":
                    return Localizer.Loc.FiscalCash;
                case "K":
                    return Localizer.Loc.PaymentCerditCard;
                case "C":
                    return Localizer.Loc.PaymentCheck;
                case "T":
                    return Localizer.Loc.PaymentTransaction;
                case "O":
                    return Localizer.Loc.PaymentOther;
                default:
                    return string.Empty;
            }
        }
    }
}
