/*
 * Covers a worker's education data and history, many education classification lookups, and create,
 * edit and delete for functional knowledge items. Most lookups take a required searchTerm and
 * return Select2Response items; GetEducationLevels returns EducationLevel items instead.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.v2.EducationDTO;
using LanreVex.WebApi.Controllers;
namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IEmployeeEducationV2Service
    {
        EmployeeEducationData GetEducationsByWorker(string worker);
        /// <summary>
        /// Returns nothing; the worker and records to save travel inside the EmployeeEducationData
        /// argument, along with the caller's userId.
        /// </summary>
        void SaveEducationData(EmployeeEducationData education, int userId);
        EmployeeEducation EditEducationHistoryItem(EmployeeEducation education);
        IEnumerable<Select2Response> GetEducationClasses(string searchTerm);
        IEnumerable<EducationLevel> GetEducationLevels(string searchTerm);
        IEnumerable<Select2Response> GetEducationKlasiusP(string searchTerm);
        IEnumerable<Select2Response> GetEducationKlasiusSRV(string searchTerm);
        IEnumerable<Select2Response> GetEducationProfQualiLevels(string searchTerm);
        IEnumerable<Select2Response> GetApprenticeTreineeYrs(string searchTerm);
        /// <summary>
        /// Only search is optional here; performer and functionalKnowledge must be given.
        /// </summary>
        IEnumerable<EducationLookupItem> GetEducationsByPerformerAndName(string performer, string functionalKnowledge, string search = "");
        FunctionalKnowledge CreateFunctionalKnowledgeItem(FunctionalKnowledge functionalKnowledge);
        FunctionalKnowledge EditFunctionalKnowledgeItem(FunctionalKnowledge functionalKnowledge);
        /// <summary>
        /// Deletion is by qId, while create and edit take the full FunctionalKnowledge object.
        /// </summary>
        void DeleteFunctionalKnowledgeItem(int qId);
    }
}
