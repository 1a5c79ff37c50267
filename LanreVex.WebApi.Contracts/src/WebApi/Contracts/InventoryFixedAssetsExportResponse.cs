/*
 * Export outcome: a success flag, error text, and the exported content as a list of strings.
 */
using System.Collections.Generic;
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class InventoryFixedAssetsExportResponse
    {
        public bool Success { get; set; }

        public string Error { get; set; }

        public List<string> ExportContent { get; set; }
    }
}
