/*
 * Declares the employee client: paged listing, creation, lookup and update of PaEmployee records,
 * plus checks, salary data, leaders, contacts and user links. Every member takes a token first.
 * Identifiers come in several shapes, such as a GetByIdRequest, a worker string, an int userId or
 * a username, so callers must choose the member that matches the key they hold.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiEmployeeClient
    {
        Task<PagedResult<PaEmployee>> GetAsync(string token, PagedRequest data);
        Task<PaEmployee> Create(string token, PaEmployee employee);
        Task<PaEmployee> GetByIdAsync(string token, GetByIdRequest model);
        /// <summary>
        /// Looks up by id together with a docType.
        /// </summary>
        Task<PaEmployee> GetByIdAndDocTypeTrvlAsync(string token, string id, string docType);
        Task<bool> CheckIfPersonalIdentificationNumberExists(string token, IdentificationNumberCheckRequest model);
        /// <summary>
        /// Update returns a string, whereas Create returns the PaEmployee.
        /// </summary>
        Task<string> Update(string token, PaEmployee employee);
        Task<PaEmployeeSalaryData> GetSalaryAsync(string token, PaEmployeeSalaryRequest data);
        Task<PersonUinInfoResponse> GetEmployeeUIDAsync(string token, string uin);
        Task<PersonAutoIds> GetAutoIds(string token);
        /// <summary>
        /// The configuration comes back as a single char.
        /// </summary>
        Task<char> GetNameConfiguration(string token);
        Task<bool> CheckIfWorkerRegNoExists(string token, string workerRegNo);
        Task<IEnumerable<ThrJob>> GetJobs(string token, string searchTerm);
        Task<IEnumerable<ThrPrsnWorkerGroup>> GetLeaders(string token, string worker);
        /// <summary>
        /// Unlike GetLeaders, this returns leaders for the worker's last active job.
        /// </summary>
        Task<IEnumerable<ThrPrsnWorkerGroup>> GetLastActiveJobLeaders(string token, string worker);
        /// <summary>
        /// Takes the full list of leader strings for the worker and returns the resulting
        /// ThrPrsnWorkerGroup list.
        /// </summary>
        Task<List<ThrPrsnWorkerGroup>> UpdateLeaders(string token, string worker, List<string> leaders);
        /// <summary>
        /// The loc parameter is optional and defaults to null.
        /// </summary>
        Task<bool> GetVATValidation(string token, string taxId, string loc = null);
        Task<string> GetIdentificationNumberValidation(string token, string indentificationNum);
        Task<PaEmployee> GetByUserUsername(string token, string username);
        Task<PaEmployee> GetByUserId(string token, int userId);
        /// <summary>
        /// Maps an int userId to a worker string, which is the key many other members here expect.
        /// </summary>
        Task<string> GetWorkerByUserId(string token, int userId);
        /// <summary>
        /// Returns a count as an int for the given acWorker.
        /// </summary>
        Task<int> GetActiveEmployeesCount(string token, string acWorker);
        Task<PaSubjectContact> GetWorkerContact(string token, string worker);
        /// <summary>
        /// Unlike GetWorkerContact, this takes no worker argument.
        /// </summary>
        Task<PaSubjectContact> GetCurrentWorkerContact(string token);
        Task<bool> UserExistsForWorker(string token, string worker);
        Task<string> GetEmployeeFullName(string token, string worker);
        Task<string> CheckUserStatus(string token, string worker);
        Task<bool> CheckEmployeeHasRecord(string token, string worker);
        Task<string> GetHolidayLoc(string token);
        Task<PagedResult<PaEmployee>> GetEmployeesSideContent(string token, PagedRequest data);
        /// <summary>
        /// This check is keyed by int userId rather than by a worker string.
        /// </summary>
        Task<bool> CheckEmployeeHasPersonalFolder(string token, int userId);
    }
}
