/*
 * Import options for a Qid plus three byte arrays of import content, each null unless set.
 */
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class InventoryFixedAssetsBasicImportRequest
    {
        public int Qid { get; set; }

        public bool CheckEmptyIFA { get; set; }

        public bool AddMissingRecords { get; set; }

        public byte[] NewLocations { get; set; }

        public byte[] NewAssets { get; set; }

        public byte[] Assets { get; set; }
    }
}
