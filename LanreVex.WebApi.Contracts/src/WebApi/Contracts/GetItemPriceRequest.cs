namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents a request to get item prices.
    /// </summary>
    public class GetItemPriceRequest
    {
        /// <summary>
        /// Gets or sets the identification number.
        /// </summary>
        public string Ident { get; set; }

        /// <summary>
        /// Gets or sets the customer tariff.
        /// </summary>
        public string CustTarif { get; set; }

        /// <summary>
        /// Gets or sets the document type.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the VAT (Value Added Tax) percentage.
        /// </summary>
        public decimal? VAT { get; set; }

        /// <summary>
        /// Gets or sets the retail price.
        /// </summary>
        public decimal? RetailPrice { get; set; }

        /// <summary>
        /// Gets or sets the sale price.
        /// </summary>
        public decimal? SalePrice { get; set; }
    }
}
