/*
 * Contract for vacation calculation. Filter data and employment types feed the listing request,
 * and create data is fetched for a worker and year. CalculateVacation and
 * ProportionalCalculateVacation both run on the same VacationCreateRequest. Printing returns a
 * PAAS error response, and several lookups supply dropdown items.
 */
using LanreVex.BackOffice.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ICalculateVacationService
    {
        Task<CalculateVacationFilterData> GetFilterDataAsync();
        Task<IEnumerable<PrsnVacation>> GetVacationsAsync(CalculateVacationFilterRequest request);
        Task<VacationDetails> GetVacationDetailsAsync(VacationDetailsRequest request);
        Task<IEnumerable<EmployTypes>> GetEmployTypesAsync();
        Task<PaasPrintingErrorResponse> Print(CalculateVacationsPrintRequest request);
        Task<VacationCreateData> GetVacationCreateDataAsync(string worker, int year);
        Task<IEnumerable<UserGridSettings>> GetUserGridSettingsAsync();
        Task<IEnumerable<string>> GetAutomaticCriteriaAsync(string criteria);
        Task<IEnumerable<string>> CalculateVacation(VacationCreateRequest request);
        Task<IEnumerable<Select2Response>> GetVacationPeriodsLookupItems(VacationPeriodsLookupRequest request);
        /// <summary>
        /// Takes the same request type as CalculateVacation but returns structured proportional
        /// results instead of strings.
        /// </summary>
        Task<IEnumerable<VacationProportional>> ProportionalCalculateVacation(VacationCreateRequest request);
        Task<IEnumerable<Select2Response>> GetPrintPolLookupItems();
    }
}
