namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents a request to get a list of price change documents.
    /// </summary>
    public class PriceChangeListRequest : PagedRequest
    {
        /// <summary>
        /// Gets or sets the document type.
        /// </summary>
        public string DocType { get; set; }
    }
}
