namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents cash register document types.
    /// </summary>
    public sealed class CashRegDocType
    {
        /// <summary>
        /// The receipt document type ('P').
        /// </summary>
        public const string Receipt = "P";

        /// <summary>
        /// The disbursement document type ('I').
        /// </summary>
        public const string Disbursement = "I";
    }
}
