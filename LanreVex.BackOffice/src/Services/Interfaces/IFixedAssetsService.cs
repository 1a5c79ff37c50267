/*
 * Declares the fixed-asset contract: paged search, a save that returns the stored asset, lookup by
 * inventory number, subtype and status-type lookups, removal, and an in-use check. Remove and
 * IsFixedAssetInUse take the same GetByIdRequest, so a caller can check usage before removing.
 */
using System.ServiceModel;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IFixedAssetsService
    {
        Task<PagedResult<FixedAsset>> GetFixedAssetsAsync(FixedAssetSearchModel search);
        Task<FixedAsset> SaveFixedAssetAsync(FixedAsset fixedAsset);
        Task<FixedAsset> GetFixedAssetAsync(string inventNumber);
        Task<IEnumerable<LookupItemResponse>> GetSubtypes();
        Task<DeleteResponse> Remove(GetByIdRequest model);
        Task<List<FixedAssetStatusType>> GetFixedAssetStatusTypesAsync(string search = null);
        Task<StatusResponse> IsFixedAssetInUse(GetByIdRequest model);
    }
}
