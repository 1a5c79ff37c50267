namespace LanreVex.WebApiDomain.Enums
{
    /// <summary>
    /// Types of subject for queries
    /// </summary>
    public static class SubjectType
    {
        /// <summary>
        /// Vsi
        /// </summary>
        public const string All = "A";

        /// <summary>
        /// Kupec - in database spec_sb.acType = "B"
        /// </summary>
        public const string Buyer = "B";

        /// <summary>
        /// Dobavitelj - in database spec_sb.acType = "S"
        /// </summary>
        public const string Supplier = "S";

        /// <summary>
        /// Kupec in dobavitelj - in database spec_sb.acType = "BS"
        /// </summary>
        public const string BuyerAndSupplier = "BS";
    }
}
