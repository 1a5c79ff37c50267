/*
 * Declares job records per worker: listing, saving a batch through EmployeeJobSaveRequest, and
 * single create, update and delete. The other methods are search lookups, apart from
 * GetEmploymentType, which returns one EmployTypes for a request.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface ISalaryParametersService
    {
        IEnumerable<EmployeeJob> GetJobsByWorker(string worker);
        IEnumerable<EmployeeJob> SaveJobs(EmployeeJobSaveRequest request);
        IEnumerable<ThrJob> GetJobs(string search);
        EmployTypes GetEmploymentType(EmploymentTypeRequest request);
        IEnumerable<LookupResponse> GetShiftType(string search);
        IEnumerable<LookupResponse> GetOccupation(string search);
        IEnumerable<EmployTypes> GetEmployType(string search);
        IEnumerable<LookupResponse> GetProfEduc(string search);
        EmployeeJob UpdateJob(EmployeeJob job);
        void DeleteJob(string worker, int id);
        EmployeeJob CreateJob(EmployeeJob job);
    }
}
