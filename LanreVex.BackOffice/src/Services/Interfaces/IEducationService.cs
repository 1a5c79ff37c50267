/*
 * Contract for worker educations identified by qId. It covers a paged grid listing with filter
 * dropdowns, defaults for a new record, create, update and delete, and registering workers, with
 * removal by qId and worker. Copying comes in three forms: one record returning an int, registered
 * copies returning educations, and a list of qIds returning a list of ints.
 */
using LanreVex.BackOffice.Models;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IEducationService
    {
        Task<DataTablesResponse<Education>> GetEducationsAsync(EducationPagedRequest pagedRequest, EducationGridFilterModel filterModel);
        Task<EducationData> GetEducationAsync(int qId);
        Task<Education> GetSubjEducationAsync(int id);
        Task<EducationData> GetEducationDefaults();
        Task<EducationViewModel> GetFilterDropdownDataAsync();
        Task<DataTablesResponse<EducationWorker>> GetRegisteredWorkersListAsync(int id);
        Task<Education> CreateEducationAsync(Education education);
        Task<IEnumerable<Education>> AddEducationAsync(Education education);
        Task<Education> UpdateEducationAsync(Education education);
        Task<bool> DeleteEducationAsync(int qId);
        Task<IEnumerable<Education>> DeleteRegisteredEducationAsync(int qId);
        Task<IEnumerable<Education>> DeleteWorkerFromEducationAsync(int qId, string worker);
        Task<int> CopyEducationAsync(int qId);
        Task<IEnumerable<Education>> CopyRegisteredEducationAsync(int qId);
        Task<List<int>> CopyEducationsAsync(List<int> qIds);
        Task<EducationWorker> GetEducationWorker(string worker);
        /// <summary>
        /// Returns plain objects rather than typed lookup items, unlike EducationDropdownValues
        /// below.
        /// </summary>
        Task<IEnumerable<object>> EmployeeDropDownValues(string searchTerm = "");
        Task<IEnumerable<LookupItemResponse>> EducationDropdownValues(string searchTerm = "");
    }
}
