namespace LanreVex.WebApi.Enums
{
    /// <summary>
    /// Single-letter codes for a bank account's type, compared against stored values exactly.
    /// </summary>
    public class BankAccountType
    {
        /// <summary>
        /// Bank Reference Account Type
        /// </summary>
        public const string Reference = "S";

        /// <summary>
        /// Bank Account Type
        /// </summary>
        public const string TRR = "Z";

        /// <summary>
        /// Bank Debitors Account Type (foreign bank account)
        /// </summary>
        public const string D = "D";
    }
}
