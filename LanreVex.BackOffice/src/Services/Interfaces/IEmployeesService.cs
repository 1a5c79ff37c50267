/*
 * Declares the employee contract used across the back office. It covers identity lookups by UIN,
 * tax id and identification number, contact data and the profile photo, counts and lists of
 * employees, and dropdown and filter data for search screens. Most members are asynchronous;
 * GetTaxIdLength is the one synchronous member. Workers are addressed by a string key throughout,
 * except in GetUserWorker, which maps an integer user id to its employee.
 */
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IEmployeesService
    {
        Task<PersonUinInfoResponse> GetEmployeeUIDAsync(string uin);
        Task<PersonAutoIds> GetAutoID();
        /// <summary>
        /// Returns a single char rather than a string, so callers receive a one-character
        /// configuration code.
        /// </summary>
        Task<char> GetNameConfiguration();

        Task<IEnumerable<ThrJob>> GetJobs(string searchTerm);
        int GetTaxIdLength();
        Task UploadProfilePhoto(EmployeeProfileImage model);
        Task<EmployeeContactData> GetContactData(string workerId);
        Task SaveContactData(EmployeeContactData model);

        Task<EmployeesFilterData> GetFilterDropdownData();
        Task<PaEmployee> GetUserWorker(int userId);
        Task<bool> GetVATValidation(string taxId);
        Task<string> GetIdentificationNumberValidation(string identificationNum);
        Task<IEnumerable<PaEmployee>> GetAllEmployees();
        Task<IEnumerable<PaEmployeeCalendarData>> GetAllCalendarEmployees();
        /// <summary>
        /// The worker argument is optional and defaults to null, so callers can omit it.
        /// </summary>
        Task<int> GetActiveEmployeesCount(string acWorker = null);
        Task<PaSubjectContact> GetWorkerContact(string worker);
        Task<bool> UserExistsForWorker(string worker);
        Task<string> GetEmployeeFullName(string worker);
        Task<string> CheckUserStatus(string worker);
        Task<bool> CheckEmployeeHasRecord(string worker);

        /// <summary>
        /// All three arguments are optional, defaulting to empty strings and false. The result is
        /// typed only as object, so callers must know its shape.
        /// </summary>
        Task<IEnumerable<object>> EmployeeDropDownValues(string searchTerm = "", string filterBy = "", bool isMobile = false);
        Task<IEnumerable<LookupItemResponse>> WorkerDropdownValues(string searchTerm = "");
        Task<IEnumerable<EmploymentStatusFilterData>> GetEmploymentStatusFilter();
        Task<EmployeeCreateFilterData> GetFilterCreateData();
        Task<IEnumerable<PaDepartment>> FilterDepartments(string searchTerm);
        Task<IEnumerable<ThrJob>> FilterJobs(string searchTerm);
        Task<PaEmployee> GetById(string worker);
        Task<PaEmployee> GetEmployeeHeaderData(string worker);
        Task<IEnumerable<EmpLookupItemsResult>> SearchWorkers(string searchTerm = "");
    }
}
