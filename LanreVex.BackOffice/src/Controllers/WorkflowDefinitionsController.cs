/*
 * Forwards workflow definition calls to the workflow definition client and returns its replies as
 * JSON. It lists definitions available for import, imports a posted set and searches existing
 * ones. Each call sends the signed-in user's web API token, and the class-level Authorize
 * attribute turns away anonymous requests.
 */
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.BackOffice.Helpers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Controllers
{
    [Authorize]
    [SiteHelp(HelpId = "1000002251")]
    public class WorkflowDefinitionsController : Controller
    {
        private readonly IPantheonApiWorkflowDefinitionClient _workflowDefinitionClient;
        private readonly IPantheonApiLoginsClient _loginsClient;

        public WorkflowDefinitionsController(IPantheonApiWorkflowDefinitionClient workflowDefinitionClient,
            IPantheonApiLoginsClient loginsClient)
        {
            _workflowDefinitionClient = workflowDefinitionClient;
            _loginsClient = loginsClient;
        }

        [HttpGet]
        public async Task<ActionResult> GetImportWorkflowDefinitions(int inputType, string localization, string group,
            string buildNo)
        {
            // All four query values are forwarded unchanged; none are checked here.
            var response =
                await _workflowDefinitionClient.GetImportWorkflowDefinitions(CurrentUser.PantheonWebApiToken, inputType,
                    localization, group, buildNo);
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> ImportWorkflowDefinitions(ImportWorkflowDefinitionsRequest data)
        {
            var response = await _workflowDefinitionClient.ImportWorkflowDefinitions(CurrentUser.PantheonWebApiToken, data);
            // Json defaults to DenyGet, which matches this POST-only action.
            return Json(response);
        }
        
        [HttpGet]
        public async Task<ActionResult> Get(string search)
        {
            // The search text goes to the client as given, including null or empty.
            var workflows = await _workflowDefinitionClient.Get(CurrentUser.PantheonWebApiToken, search);
            return Json(workflows, JsonRequestBehavior.AllowGet);
        }
    }
}
