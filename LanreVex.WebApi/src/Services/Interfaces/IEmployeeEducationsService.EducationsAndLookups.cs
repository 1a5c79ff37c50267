/*
 * Declares education records per worker code: reading them, saving one record with a user id,
 * editing the history as a list, and deleting by worker and education id. The six lookup methods
 * share one shape: each takes a search term and returns Select2Response items.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface IEmployeeEducationsService
    {
        EmployeeEducationsData GetEducationsByWorker(string worker);
        StatusResponse SaveEducationData(EmployeeEducation education, int userId);
        StatusResponse EditEducationsHistory(List<EmployeeEducation> educations);
        void Delete(string worker, int educationId);
        IEnumerable<Select2Response> GetEducationClasses(string searchTerm);
        IEnumerable<Select2Response> GetEducationLevels(string searchTerm);
        IEnumerable<Select2Response> GetEducationKlasiusP(string searchTerm);
        IEnumerable<Select2Response> GetEducationKlasiusSRV(string searchTerm);
        IEnumerable<Select2Response> GetApprenticeTreineeYrs(string searchTerm);
        IEnumerable<Select2Response> GetEducationProfQualiLevels(string searchTerm);
    }
}
