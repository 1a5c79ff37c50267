/*
 * Declares the asynchronous contract for an employee's education records: reading all education
 * data for a worker, saving the current entry, editing history, and deleting one history entry by
 * worker and integer id. The remaining members return Select2Response items filtered by a search
 * term, for lookup dropdowns.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IEmployeeEducationsService
    {
        Task<EmployeeEducationsData> GetEducationsByWorkerAsync(string worker);
        Task<StatusResponse> SaveCurrentEducationData(EmployeeEducation education);
        /// <summary>
        /// Takes the whole list in one call, so one status response covers every entry passed in.
        /// </summary>
        Task<StatusResponse> EditEducationHistory(List<EmployeeEducation> educations);
        Task<StatusResponse> DeleteEducationHistory(string worker, int educationId);

        Task<IEnumerable<Select2Response>> GetSchoolLookupItems(string searchTerm);
        Task<IEnumerable<Select2Response>> GetEducationLevelsLookupItems(string searchTerm);
        Task<IEnumerable<Select2Response>> GetEducationTypesLookupItems(string searchTerm);
        Task<IEnumerable<Select2Response>> GetEducationProfQualiLvlLookupItems(string searchTerm);
        Task<IEnumerable<Select2Response>> GetEducationFieldsLookupItems(string searchTerm);
        Task<IEnumerable<Select2Response>> GetEducationPerformersLookupItems(string searchTerm);
        Task<IEnumerable<Select2Response>> GetEducationTreineeYrs(string searchTerm);
    }
}
