/*
 * Declares measurement unit access: paged and filtered listing, a dropdown list, creation, update,
 * lookup by string id and removal.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiMeasurementUnitClient
    {
        Task<PagedResult<PaMeasurementUnit>> GetAsync(string token, PagedRequest data);
        Task<List<PaMeasurementUnit>> GetFilteredAsync(string token, string search);
        /// <summary>
        /// Unlike GetFilteredAsync, this takes no search term.
        /// </summary>
        Task<List<PaMeasurementUnit>> GetUnitsForDropdownAsync(string token);
        /// <summary>
        /// Create and Update both return a PaMeasurementUnit rather than a bool.
        /// </summary>
        Task<PaMeasurementUnit> CreateAsync(string token, PaMeasurementUnit measurementUnit);
        Task<PaMeasurementUnit> UpdateAsync(string token, PaMeasurementUnit measurementUnit);
        Task<PaMeasurementUnit> GetByIdAsync(string token, string id);
        /// <summary>
        /// Removal takes a GetByIdRequest and returns a DeleteResponse.
        /// </summary>
        Task<DeleteResponse> Remove(string token, GetByIdRequest model);
    }
}
