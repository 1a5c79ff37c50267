/*
 * Contract for legal cases, each represented as a PaCostDrv. Paged listing and financial reviews
 * share CaseListRequest and CasesGridFilterModel. Cases are created, updated, fetched and
 * bulk-deleted by case number. Participants are managed per case, with share-of-costs updates by
 * qId. Dropdown sources for parent cases, cases and courts default their search term to an empty
 * string.
 */
using LanreVex.BackOffice.Models;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ICasesService
    {
        Task<DataTablesResponse<PaCostDrv>> GetCasesAsync(CaseListRequest request, CasesGridFilterModel filterModel);
        Task<PaCostDrv> CreateAsync(PaCostDrv request);
        Task<List<CostDrvStatus>> GetCaseStatuses();
        Task<PaCostDrv> UpdateCaseAsync(PaCostDrv request);
        Task<PaCostDrv> GetCaseByCaseNumberAsync(string caseNumber);
        Task<PaCostDrv> GetCaseAsync(string caseNumber);
        /// <summary>
        /// Takes an array of case numbers, so several cases can be deleted in one call, with the
        /// outcome in a CaseDeleteResponse.
        /// </summary>
        Task<CaseDeleteResponse> DeleteCasesAsync(string[] costDrv);
        Task<bool> CheckIfCaseNumberExists(string caseNumber);
        Task<IEnumerable<Select2Response>> ParentCaseDropdownValues(string searchTerm = "", string costDrv = "");
        Task<PaDocumentCreateResult> CreateDocument(PaDocument document);
        Task<IEnumerable<Select2Response>> CaseDropdownValues(string searchTerm = "");
        Task<DataTablesResponse<FinancialReview>> GetFinancialReviewsAsync(CaseListRequest pagedRequest, CasesGridFilterModel filterModel);
        Task<LookupItemResponse> GetPrimCurrency();
        Task<IEnumerable<Select2Response>> CourtDropdownValues(string searchTerm = "");
        Task<List<PaCostDrvTmSubject>> GetCaseParticipantsAsync(string caseNumber);
        Task<PaCostDrvTmSubject> AddCaseParticipantAsync(PaCostDrvTmSubject participant);
        Task<bool> DeleteCaseParticipantAsync(int qId);
        Task<PaCostDrvTmSubject> GetParticipantByIdAsync(int qId);
        Task<PaCostDrvTmSubject> UpdateParticipantShareOfCostsAsync(int qId, decimal shareOfCosts);
        /// <summary>
        /// Fetches participants for a whole list of case numbers at once, instead of calling
        /// GetCaseParticipantsAsync once per case.
        /// </summary>
        Task<List<PaCostDrvTmSubject>> GetCaseParticipantsByMultipleCasesAsync(List<string> caseNumbers);
    }
}
