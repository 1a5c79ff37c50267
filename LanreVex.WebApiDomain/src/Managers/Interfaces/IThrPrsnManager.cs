/*
 * Manages THrPrsn records: paged and keyed lookups, create, update, deactivate and delete,
 * validation checks, photo, foreign and education data, and a per-worker location restriction
 * flag. Records are addressed by a string worker code, an int id or a user id, depending on the
 * member. Get(EmployeePagedRequest) returns a materialised PagedResult, whereas the parameterless
 * Get and several other queries return IQueryable that the caller can still narrow.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThrPrsnManager
    {
        PagedResult<THrPrsn> Get(EmployeePagedRequest data);

        /// <summary>
        /// Returns an IQueryable rather than one row, so the caller chooses the single element and
        /// decides what an empty result means.
        /// </summary>
        IQueryable<THrPrsn> GetById(string id);

        THrPrsn GetWorkerById(int id);

        THrPrsn GetByUserId(int userId);

        THrPrsn Create(THrPrsn model);

        bool CheckIfPersonalIdentificationNumberExists(string identification, string prsnToIgnore);

        string Update(THrPrsn model, int userId);

        /// <summary>
        /// Takes a batch of ids, so one call can deactivate many records under the same userId.
        /// </summary>
        void Deactivate(IEnumerable<string> ids, int userId);

        PaEmployeeSalaryData GetSalaryReportData(PaEmployeeSalaryRequest data);

        PersonUinInfoResponse GetUinInfo(string uin);
        PersonAutoIds GetAutoIds();

        bool CheckIfWorkerRegNoExists(string identification);

        void Delete(string id);

        THrPrsn GetWorkerByUserId(int userId);
        string GetWorkerCodeByUserId(int userId);
        IQueryable<THrPrsn> GetActiveNoAuth();

        void SaveProfilePhoto(EmployeePhoto model, int userId);
        bool IsJobInUse(string name);

        bool ValidateVAT(string taxId, string loc);
        string ValidateIdentificationNumber(string identificationNumber);

        void ChangeWorkerName(string worker, string newWorker);
        string GetEmployeeFullName(string worker);

        IQueryable<THrPrsn> Get();
        void UpdateForeignerData(THrPrsn worker);
        void UpdateEducationData(THrPrsn worker);

        IQueryable<THrPrsn> GetByWorker(string worker);

        void SetDatesFromWorkBook(string worker, System.DateTime? dateEnter, System.DateTime? dateExit);

        bool IsWorkerLocationRestricted(string worker);
        /// <summary>
        /// The flag is written per worker and recorded against userId; GetRestrictedWorkers returns
        /// the flagged workers as a list of strings.
        /// </summary>
        void SetWorkerLocationRestriction(string worker, bool isRestricted, int userId);
        System.Collections.Generic.List<string> GetRestrictedWorkers();
    }
}
