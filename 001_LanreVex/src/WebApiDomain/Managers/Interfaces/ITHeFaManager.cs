/*
 * Declares the contract for THeFa records. Add and Update take FixedAsset input models and return
 * THeFa rows. It also provides lookup lists, a single lookup by inventory number, paged search
 * through FixedAssetSearchModel, and deletion by id.
 */
using System.Collections.Generic;
using System.Linq;

using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiLibs.Validations;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeFaManager
    {
        IQueryable<THeFa> Get();
        THeFa Add(FixedAsset fixedAsset, int userId);
        THeFa Update(FixedAsset fixedAsset, int userId);
        IEnumerable<THeFa> GetFixedAssets();
        IEnumerable<LookupItemResponse> GetFixedAssetsLookup(string searchTerm = "");
        FixedAsset GetFixedAsset(string inventNumber);
        PagedResult<FixedAsset> GetFixedAssets(FixedAssetSearchModel search);

        IEnumerable<LookupItemResponse> GetSubtypes();

        /// <summary>
        /// Returns ValidationMessage entries for a FixedAsset. It is separate from Add and Update,
        /// so callers run it themselves when they want the checks.
        /// </summary>
        IEnumerable<ValidationMessage> ValidateModel(FixedAsset fixedAsset);

        bool Delete(
            string id
        );
    }
}
