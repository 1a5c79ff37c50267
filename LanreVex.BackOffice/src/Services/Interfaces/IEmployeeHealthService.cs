/*
 * Declares the asynchronous contract for a worker's health and disability records. Single entries
 * are added and returned as the model, while SaveAllEmployeeHealthData sends the whole
 * EmployeeHealthData aggregate at once. Health entries are deleted by integer id, but disabilities
 * by a period start passed as a string.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IEmployeeHealthService
    {

        Task<EmployeeHealthData> GetEmployeeHealthData(string worker);
        Task<EmployeeHealth> AddEmployeeHealth(EmployeeHealth model);
        Task<StatusResponse> SaveAllEmployeeHealthData(EmployeeHealthData model);
        Task<StatusResponse> DeleteEmployeeHealth(string worker, int id);

        Task<EmployeeDisability> AddEmployeeDisability(EmployeeDisability model);
        Task<StatusResponse> DeleteEmployeeDisability(string worker, string periodStart);
        Task<IEnumerable<Select2Response>> GetPeriods();

    }
}
