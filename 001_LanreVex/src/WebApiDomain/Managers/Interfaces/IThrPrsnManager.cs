/*
 * Declares the THrPrsn employee contract: paged and queryable listings, lookups by string id, int
 * id or user id, and create, update, deactivate and delete. It also covers duplicate checks on
 * identification and registration numbers, VAT and identification validation, salary report data
 * and profile photo storage.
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
        THrPrsn GetById(string id);
        /// <summary>
        /// GetById takes a string id while GetWorkerById takes an int, so the two look a person up
        /// by different keys.
        /// </summary>
        THrPrsn GetWorkerById(int id);
        THrPrsn GetByUserId(int userId);
        THrPrsn Create(THrPrsn model);
        /// <summary>
        /// Takes a second string, prsnToIgnore, that CheckIfWorkerRegNoExists does not take, so the
        /// two checks are not interchangeable.
        /// </summary>
        bool CheckIfPersonalIdentificationNumberExists(string identification, string prsnToIgnore);
        string Update(THrPrsn model, int userId);
        void Deactivate(IEnumerable<string> ids, int userId);
        PaEmployeeSalaryData GetSalaryReportData(PaEmployeeSalaryRequest data);
        PersonUinInfoResponse GetUinInfo(string uin);
        PersonAutoIds GetAutoIds();
        bool CheckIfWorkerRegNoExists(string identification);
        void Delete(string id);
        THrPrsn GetWorkerByUserId(int userId);
        void SaveProfilePhoto(EmployeePhoto model, int userId);
        bool IsJobInUse(string name);
        bool ValidateVAT(string taxId, string loc);
        string ValidateIdentificationNumber(string identificationNumber);
        void ChangeWorkerName(string worker, string newWorker);
        IQueryable<THrPrsn> Get();
    }
}
