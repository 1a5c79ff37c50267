/*
 * Declares the management of a worker's salary jobs: list them by worker code, save them in bulk,
 * and create, update or delete one job. Five lookups take a search string. The employment type is
 * resolved from an EmploymentTypeRequest.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface ISalaryParametersService
    {
        IEnumerable<EmployeeJob> GetJobsByWorker(string worker);
        /// <summary>
        /// The bulk save returns a job list, whereas CreateJob and UpdateJob each return a single
        /// EmployeeJob.
        /// </summary>
        IEnumerable<EmployeeJob> SaveJobs(EmployeeJobSaveRequest request);
        IEnumerable<ThrJob> GetJobs(string search);
        EmployTypes GetEmploymentType(EmploymentTypeRequest request);
        IEnumerable<LookupResponse> GetShiftType(string search);
        IEnumerable<LookupResponse> GetOccupation(string search);
        IEnumerable<EmployTypes> GetEmployType(string search);
        IEnumerable<LookupResponse> GetProfEduc(string search);
        EmployeeJob UpdateJob(EmployeeJob job);
        /// <summary>
        /// Deletion needs both the worker code and the job id, and it reports through a
        /// StatusResponse.
        /// </summary>
        StatusResponse DeleteJob(string worker, int id);
        EmployeeJob CreateJob(EmployeeJob job);
    }
}
