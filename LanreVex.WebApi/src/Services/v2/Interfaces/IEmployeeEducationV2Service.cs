/*
 * Declares per-worker education data, education-related lookups and functional knowledge records.
 * GetEducationsByWorker and SaveEducationData exchange the same EmployeeEducationData type keyed
 * by a worker string, and the save takes the acting userId. Functional knowledge items are created
 * and edited as whole objects but deleted and traced back to their worker by a qId.
 */
using LanreVex.WebApi.Contracts.v2;
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IEmployeeEducationV2Service
    {
        public EmployeeEducationData GetEducationsByWorker(string worker);

        public void SaveEducationData(EmployeeEducationData education, int userId);

        public EmployeeEducation EditEducationHistoryItem(EmployeeEducation education);

        /// <summary>
        /// Each lookup from here takes a single search term; only GetEducationLevels returns
        /// EducationLevel instead of Select2Response.
        /// </summary>
        public IEnumerable<Select2Response> GetEducationClasses(string searchTerm);

        public IEnumerable<EducationLevel> GetEducationLevels(string searchTerm);

        public IEnumerable<Select2Response> GetEducationKlasiusP(string searchTerm);

        public IEnumerable<Select2Response> GetEducationKlasiusSRV(string searchTerm);

        public IEnumerable<Select2Response> GetEducationProfQualiLevels(string searchTerm);

        public IEnumerable<Select2Response> GetApprenticeTreineeYrs(string searchTerm);

        /// <summary>
        /// Narrows education lookups by both performer and functional knowledge, with a search
        /// string defaulting to empty.
        /// </summary>
        public IEnumerable<EducationLookupItem> GetEducationsByPerformerAndName(string performer, string functionalKnowledge, string search = "");

        public FunctionalKnowledge CreateFunctionalKnowledgeItem(FunctionalKnowledge functionalKnowledge);

        public FunctionalKnowledge EditFunctionalKnowledgeItem(FunctionalKnowledge functionalKnowledge);

        public void DeleteFunctionalKnowledgeItem(int qId);

        /// <summary>
        /// Returns the worker string for a functional knowledge qId.
        /// </summary>
        public string GetFunctionalKnowledgeWorker(int qId);
    }
}
