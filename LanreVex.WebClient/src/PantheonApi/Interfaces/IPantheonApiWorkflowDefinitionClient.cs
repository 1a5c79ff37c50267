/*
 * Declares asynchronous calls for workflow definitions: lookup by identifier, lists with an
 * optional filter, paged lists, form-linked workflows and import. Each takes a token first.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiWorkflowDefinitionClient
    {
        Task<PaWorkflowDefinition> GetByIdentifier(string token, string identifier);
        /// <summary>
        /// filter defaults to null, so callers may omit it.
        /// </summary>
        Task<List<PaWorkflowDefinition>> Get(string token, string filter = null);
        Task<ImportWorkDefinitionResponse> GetImportWorkflowDefinitions(string token, int inputType, string localization, string group, string buildNo);
        /// <summary>
        /// Import takes an ImportWorkflowDefinitionsRequest and reports a bool.
        /// </summary>
        Task<bool> ImportWorkflowDefinitions(string token, ImportWorkflowDefinitionsRequest data);

        Task<PagedResult<WorkflowDefinitionListItem>> GetList(string token, PagedRequest req);

        Task<List<WorkflowIntegrateToForm>> GetFormWorkflows(string token, GetFormWorkflowsModel data);
    }
}
