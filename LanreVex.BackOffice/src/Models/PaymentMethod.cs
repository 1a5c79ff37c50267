/*
 * Pairs a display name with a value code for payment methods and provides a factory for the fixed
 * set of choices.
 */
using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.BackOffice.Models
{
    public class PaymentMethod
    {
        public string Name { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Builds a new array of five entries on each call, so changes a caller makes do not affect
        /// the next call; each Name is read from Loc during the call, while the Value codes C, G,
        /// K, O and T are fixed literals.
        /// </summary>
        public static PaymentMethod[] GetAvailablePaymentMethods()
        {
            return new[]
                       {
                            new PaymentMethod { Name = Loc.PaymentCheck, Value = "C" },
                            new PaymentMethod { Name = Loc.PaymentCash, Value = "G" },
                            new PaymentMethod { Name = Loc.PaymentCerditCard, Value = "K" },
                            new PaymentMethod { Name = Loc.PaymentOther, Value = "O" },
                            new PaymentMethod { Name = Loc.PaymentTransaction, Value = "T" }
                       };
        }
    }
}
