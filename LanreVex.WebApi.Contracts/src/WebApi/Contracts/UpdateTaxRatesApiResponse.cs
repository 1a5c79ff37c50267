/*
 * Reports a success flag with optional error text.
 */
namespace LanreVex.WebApi.Contracts
{
    public class UpdateTaxRatesApiResponse
    {
        public string Error { get; set; }

        public bool Success { get; set; }
    }
}
