/*
 * Adapts the education endpoints of the web API to the shapes the back-office views use. Almost
 * every method builds a path under the /v1/education root constant and forwards it, with the
 * current user's token, to the injected education client. The two dropdown lookups go through the
 * generic API helper instead and reshape the results into label items. List results are wrapped as
 * DataTables responses, and filter data fetched once is split into a grid filter model and a
 * request modal model.
 */
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using LanreVex.BackOffice.Helpers;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class EducationService : IEducationService
    {
        /// <summary>
        /// Root for all education client paths; segments are appended with string interpolation, so
        /// id 5 in GetSubjEducationAsync gives /v1/education/subj-education/5.
        /// </summary>
        private const string TO_API_URL                       = "/v1/education";
        private readonly IPantheonApiEducationClient _pantheonEducationClient;
        private readonly IPantheonApiHelper _pantheonApiHelper;
        /// <summary>
        /// Supplies the signed-in employee's id as the preselected worker in
        /// GetFilterDropdownDataAsync.
        /// </summary>
        private readonly IAuthInfo _authInfo;
        public EducationService(IPantheonApiEducationClient pantheonEducationClient,
            IPantheonApiHelper pantheonApiHelper,
            IAuthInfo authInfo)
        {
            _pantheonEducationClient = pantheonEducationClient;
            _pantheonApiHelper       = pantheonApiHelper;
            _authInfo                = authInfo;
        }

        public async Task<DataTablesResponse<Education>> GetEducationsAsync(EducationPagedRequest pagedRequest, EducationGridFilterModel filterModel)
        {
            var resulModel =  await _pantheonEducationClient.GetEducationsAsync(CurrentUser.PantheonWebApiToken, TO_API_URL, pagedRequest);
            // GenerateDataTablesResponse, which also receives the grid filter model, reshapes the
            // paged result into the form the data table expects.
            return resulModel.GenerateDataTablesResponse<Education, Education>(filterModel);
        }

        public async Task<EducationData> GetEducationAsync(int qId)
        {            
            return await _pantheonEducationClient.GetEducationAsync(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{qId}");
        }

        public async Task<Education> GetSubjEducationAsync(int id)
        {
            return await _pantheonEducationClient.GetSubjEducationAsync(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"subj-education"}/{id}");
        }

        public async Task<EducationData> GetEducationDefaults()
        {
            // Reuses the single-education call with the defaults-data segment, so defaults come
            // back in the same EducationData shape as an existing education.
            return await _pantheonEducationClient.GetEducationAsync(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"defaults-data"}");
        }

        public async Task<EducationViewModel> GetFilterDropdownDataAsync()
        {
            // One call supplies the data for both the grid filters and the request modal. Workers
            // goes into both models, while the selected worker comes from the auth info, not from
            // this response.
            var educationFilter = await _pantheonEducationClient.GetFilterDataAsync(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"filter-dropdown-data"}");

            var educationFilterModel = new EducationGridFilterModel
            {
                Types = educationFilter.EducationTypes.ToList(),
                Performers = educationFilter.Performers.ToList(),
                Names = educationFilter.Educations.ToList(),
                Workers = educationFilter.Workers
            };

            var eduationRequestModel = new EducationRequestModal
            {
                Workers = educationFilter.Workers,
                Leaders = educationFilter.Leaders,
                SelectedLeader = educationFilter.SelectedLeader,
                SelectedWorker = _authInfo.EmployeeId()
            };


            return new EducationViewModel { FilterModel = educationFilterModel, EducationRequestModal = eduationRequestModel };
        }

        public async Task<DataTablesResponse<EducationWorker>> GetRegisteredWorkersListAsync(int id)
        {
            var model = await _pantheonEducationClient.GetRegisteredWorkersListAsync(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"registered-workers"}/{id}");

            // No filtering happens here, so recordsTotal and recordsFiltered both equal the number
            // of returned workers.
            return new DataTablesResponse<EducationWorker>
            {
                data = model,
                recordsTotal = model.Count(),
                recordsFiltered = model.Count()
            };
        }

        public async Task<Education> CreateEducationAsync(Education education)
        {
            return await _pantheonEducationClient.CreateEducationAsync(CurrentUser.PantheonWebApiToken, TO_API_URL, education);
        }

        public async Task<IEnumerable<Education>> AddEducationAsync(Education education)
        {
            return await _pantheonEducationClient.AddEducationAsync(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/add-education", education);
        }

        public async Task<Education> UpdateEducationAsync(Education education)
        {
            return await _pantheonEducationClient.UpdateEducationAsync(CurrentUser.PantheonWebApiToken, TO_API_URL, education);
        }

        public async Task<bool> DeleteEducationAsync(int qId)
        {
            return await _pantheonEducationClient.DeleteEducationAsync(CurrentUser.PantheonWebApiToken, TO_API_URL, qId);           
        }

        public async Task<IEnumerable<Education>> DeleteRegisteredEducationAsync(int qId)
        {
            return await _pantheonEducationClient.DeleteRegisteredEducationAsync(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"delete-registered-education"}/{qId}");
        }

        public async Task<IEnumerable<Education>> DeleteWorkerFromEducationAsync(int qId, string worker)
        {
            // Uses the same client method as DeleteRegisteredEducationAsync, and only the path
            // differs. The path carries both the education id and the worker, so 5 and W1 give
            // /v1/education/delete-worker-from-education/5/W1.
            return await _pantheonEducationClient.DeleteRegisteredEducationAsync(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"delete-worker-from-education"}/{qId}/{worker}");
        }

        public async Task<int> CopyEducationAsync(int qId)
        {
            // Returns an int from the copy endpoint. CopyEducationsAsync does the same for many
            // ids, sending them in the body and getting a list of ints back.
            return await _pantheonEducationClient.CopyEducationAsync(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"copy-education"}/{qId}");
        }

        public async Task<IEnumerable<Education>> CopyRegisteredEducationAsync(int qId)
        {
            return await _pantheonEducationClient.CopyRegisteredEducationAsync(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"copy-registered-education"}/{qId}");
        }

        public async Task<List<int>> CopyEducationsAsync(List<int> qIds)
        {
            return await _pantheonEducationClient.CopyEducationsAsync(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"copy-educations"}", qIds);
        }

        public async Task<EducationWorker> GetEducationWorker(string worker)
        {
            return await _pantheonEducationClient.GetEducationWorker(CurrentUser.PantheonWebApiToken, $"{TO_API_URL}/{"get-education-worker"}/{worker}");
        }

        public async Task<IEnumerable<object>> EmployeeDropDownValues(string searchTerm = "")
        {
            // The search term is passed to the helper as an object with a single search member,
            // and an omitted term is sent as an empty string.
            var model = new { search = searchTerm };
            var employeeLookupItemsResults = await _pantheonApiHelper
                .GetAsync<IEnumerable<EmpLookupItemsResult>>(
                    CurrentUser.PantheonWebApiToken,
                    "/v1/employees/personal-map-employees-lookupitems",
                    model
                    );
            // Each lookup item becomes an id/label pair. The label joins worker, surname, name,
            // job and department with ' | ', and empty or null parts are left blank. For example,
            // worker 0042, null surname, name A, empty job and department IT give '0042 |  | A |
            // | IT'.
            return employeeLookupItemsResults
                .Select(x => new {
                    id = x.AcWorker,
                    label = $"{x.AcWorker} | {(string.IsNullOrEmpty(x.AcSurname) ? "" : x.AcSurname)} | {(string.IsNullOrEmpty(x.AcName) ? "" : x.AcName)} | {(string.IsNullOrEmpty(x.AcJob) ? "" : x.AcJob)} | {(string.IsNullOrEmpty(x.AcDept) ? "" : x.AcDept)}"
                });
        }

        public async Task<IEnumerable<LookupItemResponse>> EducationDropdownValues(string searchTerm = "")
        {
            var model = new { search = searchTerm };
            var employeeLookupItemsResults = await _pantheonApiHelper
                .GetAsync<IEnumerable<EducationLookupItemsResult>>(
                    CurrentUser.PantheonWebApiToken,
                    "/v1/education/education-lookupitems",
                    model
                    );
            // Education lookup items are mapped to the shared key/designation shape: QId becomes
            // Key and Name becomes Designation.
            return employeeLookupItemsResults
                .Select(x => new LookupItemResponse() {
                        Key = x.QId,
                        Designation = x.Name
                    });
        }
    }
}
