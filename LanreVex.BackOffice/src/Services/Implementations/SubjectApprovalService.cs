/*
 * Reads, saves and deletes a subject's approval entries, and reads approval sets and their lookup
 * items. Each call goes through the injected IPantheonApiHelper with
 * CurrentUser.PantheonWebApiToken, and no state is held beyond the helper.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class SubjectApprovalService : ISubjectApprovalsService
    {
        private readonly IPantheonApiHelper _apiHelper;
        /// <summary>
        /// Prefix used by Save, Delete and GetSetApprovalAsync; the other two methods write the
        /// path out literally.
        /// </summary>
        public const string ApiPath = "v1/subject-approvals";

        public SubjectApprovalService(IPantheonApiHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<IEnumerable<SubjectSetApprovalModel>> GetSubjectApprovals(string subjectId)
        {
            // subjectId goes into the query string as given.
            return await _apiHelper.GetAsync<IEnumerable<SubjectSetApprovalModel>>(CurrentUser.PantheonWebApiToken,
                $"v1/subject-approvals?subjectId={subjectId}");
        }

        public async Task<StatusResponse> Save(SubjectSetApprovalModel model)
        {
            return await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, ApiPath, model);
        }
        public async Task<StatusResponse> Delete(int anQid)
        {
            // anQid 7 yields v1/subject-approvals/7.
            return await _apiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken,
                $"{ApiPath}/{anQid}");
        }

        public async Task<SetApprovalModel> GetSetApprovalAsync(int setApprovalId)
        {
            // setApprovalId 3 yields v1/subject-approvals/set-approvals/3.
            return await _apiHelper.GetAsync<SetApprovalModel>(CurrentUser.PantheonWebApiToken,
                $"{ApiPath}/set-approvals/{setApprovalId}");
        }


        public async Task<IEnumerable<LookupItemResponse>> GetSetApprovalLookupItems()
        {
            return await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken,
                $"v1/subject-approvals/set-approvals/lookup-items");
        }
    }

}
