/*
 * Import outcome with a success flag, error text and details, and an optional file error pointing
 * at a line.
 */
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class InventoryFixedAssetsBasicImportResponse
    {
        public bool Success { get; set; }

        public string Error { get; set; }

        public string ErrorDetails { get; set; }

        public InventoryFixedAssetsImportFileError FileError { get; set; }
    }
}
