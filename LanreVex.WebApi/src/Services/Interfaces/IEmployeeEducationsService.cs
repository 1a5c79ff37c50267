/*
 * Declares the contract for an employee's education records. Callers read them by worker code,
 * save one record along with the acting user's id, or replace a whole history list. Six lookups
 * each take a search term and return Select2Response dropdown items.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface IEmployeeEducationsService
    {
        EmployeeEducationsData GetEducationsByWorker(string worker);
        StatusResponse SaveEducationData(EmployeeEducation education, int userId);
        StatusResponse EditEducationsHistory(List<EmployeeEducation> educations);
        /// <summary>
        /// Unlike the save and edit methods, Delete returns no StatusResponse, so callers get no
        /// status object back.
        /// </summary>
        void Delete(string worker, int educationId);
        IEnumerable<Select2Response> GetEducationClasses(string searchTerm);
        IEnumerable<Select2Response> GetEducationLevels(string searchTerm);
        IEnumerable<Select2Response> GetEducationKlasiusP(string searchTerm);
        IEnumerable<Select2Response> GetEducationKlasiusSRV(string searchTerm);
        IEnumerable<Select2Response> GetApprenticeTreineeYrs(string searchTerm);
        IEnumerable<Select2Response> GetEducationProfQualiLevels(string searchTerm);
    }
}
