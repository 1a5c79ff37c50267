/*
 * Wraps the workflow definition endpoints under ApiUrl. Each method sets the caller's token, then
 * sends one GET or POST and reads the reply as a definition, a list, a page or a flag. Only the
 * two import calls check the status, and they map failure to null or false instead of parsing the
 * body.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiWorkflowDefinitionClient : PantheonApiBaseClient, IPantheonApiWorkflowDefinitionClient
    {
        public PantheonApiWorkflowDefinitionClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<PaWorkflowDefinition> GetByIdentifier(string token, string identifier)
        {
            SetToken(token);
            var response = await GetAsync(ApiUrl + "/WorkflowDefinition/GetByIdentifier/" + identifier);

            return await response.Content.ReadAsAsync<PaWorkflowDefinition>();
        }

        public async Task<List<PaWorkflowDefinition>> Get(string token, string filter)
        {
            SetToken(token);
            // filter is appended as a raw path segment, so an empty filter requests
            // "/WorkflowDefinition/Get/".
            var response = await GetAsync(ApiUrl + "/WorkflowDefinition/Get/" + filter);

            return await response.Content.ReadAsAsync<List<PaWorkflowDefinition>>();
        }

        public async Task<ImportWorkDefinitionResponse> GetImportWorkflowDefinitions(string token, int inputType, string localization, string group, string buildNo)
        {
            SetToken(token);
            // The four values are placed in the query string unescaped. inputType is an int, so 3
            // gives inputType=3, while the string values are sent exactly as given.
            var response = await GetAsync($"{ApiUrl}/WorkflowDefinition/GetImportWorkflowDefinitions?inputType={inputType}&localization={localization}&group={group}&buildNo={buildNo}");

            return response.IsSuccessStatusCode
                ? await response.Content.ReadAsAsync<ImportWorkDefinitionResponse>()
                : null;
        }

        public async Task<bool> ImportWorkflowDefinitions(string token, ImportWorkflowDefinitionsRequest data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync($"{ApiUrl}/WorkflowDefinition/ImportWorkflowDefinitions", data);

            // A result of false stands for both a failed status and a successful reply whose body
            // is false, so callers cannot tell the two apart from the result alone.
            return response.IsSuccessStatusCode
                ? await response.Content.ReadAsAsync<bool>()
                : false;
        }

        public async Task<PagedResult<WorkflowDefinitionListItem>> GetList(string token, PagedRequest req)
        {
            SetToken(token);
            // Unlike the vehicle list, the paging request here is sent as a POST body rather than
            // in the query string.
            var response = await PostAsJsonAsync($"{ApiUrl}/WorkflowDefinition/GetList", req);

            return await response.Content.ReadAsAsync<PagedResult<WorkflowDefinitionListItem>>();
        }

        public async Task<List<WorkflowIntegrateToForm>> GetFormWorkflows(string token, GetFormWorkflowsModel data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/WorkflowDefinition/GetFormWorkflows", data);

            return await response.Content.ReadAsAsync<List<WorkflowIntegrateToForm>>();
        }
    }
}
