/*
 * Declares the case service over PaCostDrv records: paged and filtered listing, lookup items for
 * selectors, statuses, create, update, case number checks and bulk import.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Contracts.Common;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface ICostDrvService
    {
        PagedResult<PaCostDrv> Get(CaseListRequest request, string caseNumber);
        IEnumerable<PaCostDrv> GetFiltered(SearchCostDrvRequest search);
        IEnumerable<Select2Response> GetCostDrvLookupItems();
        IEnumerable<CostDrvStatus> GetStatuses();
        PaCostDrv Post(PaCostDrv request);
        PaCostDrv Update(PaCostDrv request, int userId);
        bool CheckIfCaseNumberExists(string caseNumber);
        /// <summary>
        /// Only this member is async; the bulk import outcome comes back as a CaseImportResponse.
        /// </summary>
        Task<CaseImportResponse> CreateBulkCases(List<ImportCase> importCases, int userId);
        IEnumerable<Select2Response> GetCaseDocTypeLookupItems();
    }
}
