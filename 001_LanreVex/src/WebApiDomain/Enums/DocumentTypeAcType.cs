namespace LanreVex.WebApiDomain.Enums
{
    /// <summary>
    /// Document Type AcType
    /// </summary>
    public static class DocumentTypeAcType
    {
        /// <summary>
        /// Retail
        /// </summary>
        public const string Retail = "M";
        /// <summary>
        /// Wholesale
        /// </summary>
        public const string Wholesale = "I";
        /// <summary>
        /// Supply
        /// </summary>
        public const string Supply = "P";
        /// <summary>
        /// Advance Payment
        /// </summary>
        public const string AdvancePayment = "A";
    }
}
