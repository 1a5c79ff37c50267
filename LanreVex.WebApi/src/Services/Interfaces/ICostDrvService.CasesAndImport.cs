/*
 * Declares the PaCostDrv contract: paged and filtered reads, Select2Response lookups, a status
 * lookup, create, update and an async bulk import from ImportCase items. Post and Update both
 * return a PaCostDrv, and only Update and CreateBulkCases also take a user id.
 */
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;
using System.Collections.Generic;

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
        Task<CaseImportResponse> CreateBulkCases(List<ImportCase> importCases, int userId);
        IEnumerable<Select2Response> GetCaseDocTypeLookupItems();
    }
}
