/*
 * Declares the asynchronous calls for cases, case statuses, financial reviews, documents and case
 * participants. Every method takes a token string first and returns a task. Cases are addressed by
 * a case number string, while single participants are addressed by an integer qId, so each call
 * needs the kind of key its signature asks for.
 */
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiCasesClient
    {
        Task<PagedResult<PaCostDrv>> GetCasesAsync(string token, CaseListRequest request, string caseNumber);
        Task<List<PaCostDrv>> GetCasesListAsync(string token);
        Task<PaCostDrv> CreateAsync(string token, PaCostDrv request);
        Task<IEnumerable<CostDrvStatus>> GetCaseStatusesAsync(string token);
        Task<PaCostDrv> GetCaseByCaseNumberAsync(string token, string caseNumber);
        Task<PaCostDrv> UpdateCaseAsync(string token, string key, PaCostDrv request);
        /// <summary>
        /// Takes an array of keys, so several cases can be deleted in one call that answers with a
        /// single CaseDeleteResponse.
        /// </summary>
        Task<CaseDeleteResponse> DeleteCasesAsync(string token, string[] keys);
        Task<bool> CheckIfCaseNumberExists(string token, string caseNumber);
        Task<PaDocumentCreateResult> CreateDocument(string token, PaDocument document);
        Task<PagedResult<FinancialReview>> GetFinancialReviewsAsync(string token, CaseListRequest pagedRequest, string costDrv);
        Task<List<PaCostDrvTmSubject>> GetParticipantsByCaseAsync(string token, string caseNumber);
        Task<PaCostDrvTmSubject> AddParticipantAsync(string token, PaCostDrvTmSubject participant);
        Task<StatusResponse> DeleteParticipantAsync(string token, int qId);
        Task<PaCostDrvTmSubject> UpdateParticipantShareOfCostsAsync(string token, ShareOfCostsUpdateRequest request);
        Task<PaCostDrvTmSubject> GetParticipantByIdAsync(string token, int qId);
        /// <summary>
        /// Takes a list of case numbers and is the multi-case form of GetParticipantsByCaseAsync.
        /// </summary>
        Task<List<PaCostDrvTmSubject>> GetParticipantsByCasesAsync(string token, List<string> caseNumbers);
    }
}
