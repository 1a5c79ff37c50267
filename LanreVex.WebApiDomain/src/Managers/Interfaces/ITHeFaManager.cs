/*
 * Contract for THeFa records: reads as an IQueryable, as lists or as paged FixedAsset models, add
 * and update from a FixedAsset with the acting user, validation returning ValidationMessage items,
 * subtype lookups, delete by id, and name lookup by car registration.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiLibs.Validations;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeFaManager
    {
        IQueryable<THeFa> Get();
        THeFa Add(FixedAsset fixedAsset, int userId);
        THeFa Update(FixedAsset fixedAsset, int userId);
        IEnumerable<THeFa> GetFixedAssets();
        IQueryable<THeFa> GetFixedAssetsLookup(string searchTerm = "");
        FixedAsset GetFixedAsset(string inventNumber);
        PagedResult<FixedAsset> GetFixedAssets(FixedAssetSearchModel search);
        IEnumerable<LookupItemResponse> GetSubtypes();
        IEnumerable<ValidationMessage> ValidateModel(FixedAsset fixedAsset);
        bool Delete(string id);
        string GetNameByCarRegNo(string carRegNo);
    }
}
