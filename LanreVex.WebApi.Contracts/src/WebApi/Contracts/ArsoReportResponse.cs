/*
 * Returns a success flag, error text and the packaging result object together.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ArsoReportResponse
    {
        public bool Success { get; set; }

        public string Error { get; set; }

        public PaArsoPackaging Packaging { get; set; }
    }
}
