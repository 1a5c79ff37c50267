namespace LanreVex.WebApi.Contracts.Enums
{
    /// <summary>
    /// OrderBy values to be used when sql qs is built for list selection data.
    /// </summary>
    public sealed class OrderBy
    {
        /// <summary>
        /// Ascending orders use digits and descending ones letter codes; both kinds must stay
        /// distinct.
        /// </summary>
        public const string AcKeyAsc = "0";
        public const string AcKeyDesc = "AD";
        public const string BuyerAsc = "1";
        public const string BuyerDesc = "BD";
        public const string RecipientAsc = "2";
        public const string RecipientDesc = "RD";
        public const string WarehouseAsc = "3";
        public const string WarehouseDesc = "WD";
        public const string ReferentAsc = "4";
        /// <summary>
        /// RFD, not RD, because RD is already used for RecipientDesc.
        /// </summary>
        public const string ReferentDesc = "RFD";
        public const string DeliveryAsc = "5";
        public const string DeliveryDesc = "DD";
    }
}
