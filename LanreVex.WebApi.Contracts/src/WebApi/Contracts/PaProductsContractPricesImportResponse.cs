/*
 * Reports an import outcome as two strings, Error and Status.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaProductsContractPricesImportResponse
    {
        public string Error { get; set; }
        public string Status { get; set; }
    }
}
