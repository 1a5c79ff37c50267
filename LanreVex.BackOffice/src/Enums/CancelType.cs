/*
 * Holds two-letter cancel type codes as string constants, which lets them serve as switch case
 * labels.
 */
namespace LanreVex.BackOffice.Enums 
{
    public class CancelType 
    {
        public const string Corrective = "CO";
        public const string ErrorCorrective = "EC";
        public const string Debit = "DE";
        public const string Credit = "CR";
        public const string CorrectiveUncollectable = "CU";
        public const string AdditionalDiscount = "AD";
        public const string Subvention = "SV";
    }
}
