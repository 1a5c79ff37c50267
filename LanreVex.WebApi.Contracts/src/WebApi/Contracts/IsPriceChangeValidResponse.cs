using LanreVex.WebApi.Contracts.Enums;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents the response for price change validation.
    /// </summary>
    public class IsPriceChangeValidResponse
    {
        /// <summary>
        /// Gets or sets the document key.
        /// </summary>
        public string AcKey { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the price change is valid.
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Gets or sets the validation error.
        /// </summary>
        public PriceChangeValidationError? Error { get; set; }
    }
}
