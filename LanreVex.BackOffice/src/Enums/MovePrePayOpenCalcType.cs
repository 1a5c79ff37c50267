/*
 * Digit-string codes for three prepayment calculation bases: selected, VAT base and VAT.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class MovePrePayOpenCalcType
    {
        public const string Selected = "1";
        public const string VatBase = "2";
        public const string Vat = "3";
    }
}
