/*
 * Upload DTOs for inventory fixed asset imports. MVC model binding fills the HttpPostedFileBase
 * properties from multipart form posts.
 */
using System.Web;
using LanreVex.Contracts.DataContracts;

namespace LanreVex.BackOffice.Models
{
    public class InventoryFixedAssetsAdvancedImportDto
    {
        public int Qid { get; set; }
        public bool CheckEmptyIFA { get; set; }
        public bool AddMissingRecords { get; set; }
        public HttpPostedFileBase NewLocations { get; set; }
        public HttpPostedFileBase NewAssets { get; set; }
    }

    /// <summary>
    /// Same as the advanced DTO, plus an extra Assets file upload.
    /// </summary>
    public class InventoryFixedAssetsBasicImportDto
    {
        public int Qid { get; set; }
        public bool CheckEmptyIFA { get; set; }
        public bool AddMissingRecords { get; set; }
        public HttpPostedFileBase NewLocations { get; set; }
        public HttpPostedFileBase NewAssets { get; set; }
        public HttpPostedFileBase Assets { get; set; }
    }
}
