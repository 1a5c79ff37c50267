/*
 * Export request for a Qid, with the ExportLiquidatedFA flag.
 */
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class InventoryFixedAssetsExportRequest
    {
        public int Qid { get; set; }

        public bool ExportLiquidatedFA { get; set; }
    }
}
