/*
 * Offers subject lookups: professions, education performers, and distance subjects filtered by a
 * search string.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ISubjectV2Service
    {
        IEnumerable<ProfessionLookupItemsResult> GetProfessionLookupItems(string searchTerm);
        IEnumerable<Select2Response> GetEducationPerformersLookupItems(string searchTerm);
        /// <summary>
        /// Returns PaSubject items instead of lookup DTOs.
        /// </summary>
        IEnumerable<PaSubject> GetDistanceSubjectFiltered(string search);
    }
}
