/*
 * Holds an Error string and a boolean Result.
 */
namespace LanreVex.WFApi.Contracts
{
    public class UpdateTaxRatesResponse
    {
        public string Error { get; set; }
        public bool Result { get; set; }
    }
}
