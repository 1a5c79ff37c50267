/*
 * Declares asynchronous calls for vacation calculation: filter and lookup data, vacation lists and
 * details, employ types, table data, creation data, calculation, proportional calculation,
 * vacation periods and printing. Every member takes a token and then a path string before any
 * request model, so callers supply both on each call.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.Tables;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonCalculateVacationClient
    {

        Task<CalculateVacationFilterData> GetFilterDataAsync(string token, string path);
        Task<IEnumerable<PrsnVacation>> GetVacationsAsync(string token, string path, CalculateVacationFilterRequest request);
        Task<VacationDetails> GetVacationDetailsAsync(string token, string path, VacationDetailsRequest request);
        Task<IEnumerable<EmployTypes>> GetEmployTypesAsync(string token, string path);
        /// <summary>
        /// Returns a PaasPrintingErrorResponse, the same type the work order client's Print
        /// returns.
        /// </summary>
        Task<PaasPrintingErrorResponse> Print(string token,string path, CalculateVacationsPrintRequest model);
        Task<VacationCreateData> GetVacationCreateDataAsync(string token, string path);
        Task<TableData> GetTableDataAsync(string token, string path);
        Task<IEnumerable<string>> GetAutomaticCriteria(string token, string path, string criteria);
        /// <summary>
        /// Both calculation calls take a VacationCreateRequest; this one yields strings, while
        /// ProportionalCalculateVacationAsync yields VacationProportional items.
        /// </summary>
        Task<IEnumerable<string>> CalculateVacationAsync(string token, string path, VacationCreateRequest request);
        Task<IEnumerable<VacationProportional>> ProportionalCalculateVacationAsync(string token, string path, VacationCreateRequest request);
        /// <summary>
        /// Periods take a VacationPeriodsLookupRequest, unlike the print lookup below, which needs
        /// only the token and path.
        /// </summary>
        Task<IEnumerable<VacationPeriod>> GetVacationPeriods(string token, string path, VacationPeriodsLookupRequest request);
        Task<IEnumerable<Select2Response>> GetPrintPolLookupItems(string token, string path);
    }
}
