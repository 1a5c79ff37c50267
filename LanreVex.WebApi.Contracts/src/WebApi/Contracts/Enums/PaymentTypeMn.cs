/*
 * Payment type names as upper-case strings, each equal to its constant's name except OTHERCASH.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public class PaymentTypeMn
    {
        public const string BANKNOTE = "BANKNOTE";
        public const string CARD = "CARD";
        public const string BUSINESSCARD = "BUSINESSCARD";
        public const string SVOUCHER = "SVOUCHER";
        public const string COMPANY = "COMPANY";
        public const string ORDER = "ORDER";
        public const string ADVANCE = "ADVANCE";
        public const string ACCOUNT = "ACCOUNT";
        public const string FACTORING = "FACTORING";
        public const string OTHER = "OTHER";
        /// <summary>
        /// Holds a hyphen, so its value is "OTHER-CASH" rather than the constant name.
        /// </summary>
        public const string OTHERCASH = "OTHER-CASH";
    }
}
