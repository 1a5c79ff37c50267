/*
 * Declares the operations that list, save and delete a subject's approval entries, and that read
 * approval sets and their lookup items.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ISubjectApprovalsService
    {
        Task<IEnumerable<SubjectSetApprovalModel>> GetSubjectApprovals(string subjectId);
        Task<StatusResponse> Save(SubjectSetApprovalModel model);
        Task<StatusResponse> Delete(int anQid);
        /// <summary>
        /// Reads a single approval set by its integer id, unlike the subject listing above, which
        /// is keyed by a string subjectId.
        /// </summary>
        Task<SetApprovalModel> GetSetApprovalAsync(int setApprovalId);
        Task<IEnumerable<LookupItemResponse>> GetSetApprovalLookupItems();
    }
}
