/*
 * Declares the fixed-asset inventory workflow. Inventories are listed through a paged grid filter,
 * read by a string acKey, created and updated from one update model, and deleted through a request
 * that returns a CanDeleteResponse. Confirm, Status, Fill, FillFAFromInventory and DeleteInventory
 * address the same inventory by an integer qid instead. Export, basic and advanced import, and
 * moving to the register each have their own request and response types, and the item members
 * search, list and add fixed assets and locations.
 */
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IInventoryFixedAssetsService
    {
        Task<PagedResult<InventoryFixedAssetsPagedResult>> GetPagedList(InventoryFixedAssetsGridFilterModel filter);
        Task<InventoryFixedAssetsModel> GetByAcKey(string acKey);
        Task<InventoryFixedAssetsModel> Create(InventoryFixedAssetsUpdateModel data);
        Task<InventoryFixedAssetsModel> Update(InventoryFixedAssetsUpdateModel data);
        Task<CanDeleteResponse> Delete(InventoryFixedAssetsDeleteRequest req);
        Task<bool> Confirm(int qid);
        Task<string> Status(int qid);
        Task<InventoryFixedAssetsExportResponse> Export(InventoryFixedAssetsExportRequest req);
        Task<InventoryFixedAssetsBasicImportResponse> BasicImport(InventoryFixedAssetsBasicImportRequest req);
        Task<InventoryFixedAssetsBasicImportResponse> AdvancedImport(InventoryFixedAssetsAdvancedImportRequest req);
        Task<bool> Fill(int qid);
        Task<InventoryFixedAssetsMoveToRegisterResponse> MoveToRegister(InventoryFixedAssetsMoveToRegisterRequest req);
        Task<bool> FillFAFromInventory(int qid, bool deptCostDrv = false);
        Task<bool> DeleteInventory(int qid);
        Task<List<InventoryFixedAssetsItemModel>> GetIdents(string acKey);
        Task<List<InventoryFixedAssetsItemModel>> FindFixedAssets(string searchTerm);
        Task<List<FixedAssetLocationItemModel>> FindFixedAssetLocations(string searchTerm);
        Task<InventoryFixedAssetsItemModel> AddFixedAsset(InventoryFixedAssetsItemModel fa);
    }
}
