/*
 * Serves authenticated HTTP endpoints for reading and changing an employee's education history and
 * functional-knowledge items, plus several search lookups that fill selection lists. Each data
 * endpoint first works out which worker's record is affected. It then asks the user-authorization
 * service, through a private helper, whether the caller may act on that record, and answers 403
 * when not. The work goes to the v2 education service, except history deletion, which goes to the
 * other education service. Failures are logged through one helper. Data endpoints then answer 500,
 * while lookup endpoints answer an empty list.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;

namespace LanreVex.WebApi.Controllers.v2
{
    /// <summary>
    /// Authorize on the class rejects anonymous requests before any action runs, including the
    /// lookup endpoints that have no permission check of their own.
    /// </summary>
    [ApiController]
    [Route("api/v2/employee-education")]
    [Authorize]
    public class EmployeeEducationV2Controller : ControllerBase
    {
        private readonly IEmployeeEducationV2Service _employeeEducationV2Service;
        /// <summary>
        /// Used only by Delete; every other endpoint goes through the v2 service.
        /// </summary>
        private readonly IEmployeeEducationsService _employeeEducationsService;
        /// <summary>
        /// Written only through LogError, so every entry has the same LogModelOut shape.
        /// </summary>
        private readonly ILogger<AuthenticationController> _logger;
        private readonly IUserAuthV2Service _userAuthService;

        public EmployeeEducationV2Controller(IEmployeeEducationV2Service employeeEducationV2Service,
                                             IEmployeeEducationsService employeeEducationsService,
                                             ILogger<AuthenticationController> logger,
                                             IUserAuthV2Service userAuthService)
        {
            _employeeEducationV2Service = employeeEducationV2Service;
            _employeeEducationsService = employeeEducationsService;
            _logger = logger;
            _userAuthService = userAuthService;
        }

        [HttpGet]
        public ActionResult<EmployeeEducationData> GetEducationsByWorker(string worker)
        {
            try
            {
                // The check runs inside the try, so an exception from the authorization service is
                // logged and becomes 500 instead of escaping.
                if(!CanAccess(worker))
                    return Forbid();

                // The service result converts implicitly to ActionResult, giving 200 with the data
                // as body.
                return _employeeEducationV2Service.GetEducationsByWorker(worker);
            }
            catch (Exception ex)
            {
                LogError("EmployeeEducationV2.GetEducationsByWorker", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpPost]
        public ActionResult SaveEducationData(EmployeeEducationData education)
        {
            try
            {
                // Permission is decided by the worker on the nested current record; a body whose
                // CurrentEducation is null throws here and ends as 500.
                if (!CanUpdate(education.CurrentEducation.Worker))
                    return Forbid();

                // The caller's id from claims is passed along with the data; success answers 204
                // with no body.
                _employeeEducationV2Service.SaveEducationData(education, UserClaimsHelper.Id(User));
                return NoContent();
            }
            catch (Exception ex)
            {
                LogError("EmployeeEducationV2.SaveEducationData", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpPut]
        public ActionResult<EmployeeEducation> EditEducationHistoryItem(EmployeeEducation education)
        {
            try
            {
                if(!CanUpdate(education.Worker))
                    return Forbid();

                // Returns the item the service hands back rather than echoing the request body.
                return _employeeEducationV2Service.EditEducationHistoryItem(education);
            }
            catch (Exception ex)
            {
                LogError("EmployeeEducationV2.EditEducationHistoryItem", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpDelete]
        [Route("delete-history-item/{worker}/{educationId}")]
        public ActionResult Delete(string worker, int educationId)
        {
            try
            {
                // Both values come from the route, so the worker checked is the one named in the
                // URL, and the same worker is passed to the delete call with the id.
                if (!CanDelete(worker))
                    return Forbid();

                _employeeEducationsService.Delete(worker, educationId);
                return NoContent();
            }
            catch (Exception e)
            {
                LogError("EmployeeEducationV2.Delete", e.Message);
                return StatusCode(500);
            }
        }

        [HttpPost("functional-knowledge")]
        public ActionResult<FunctionalKnowledge> CreateFunctionalKnowledgeItem(FunctionalKnowledge functionalKnowledge)
        {
            try
            {
                // Creating an item needs write rights; there is no separate create permission.
                if (!CanUpdate(functionalKnowledge.Worker))
                    return Forbid();

                return _employeeEducationV2Service.CreateFunctionalKnowledgeItem(functionalKnowledge);
            }
            catch (Exception e)
            {
                LogError("EmployeeEducationV2.CreateFunctionalKnowledgeItem", e.Message);
                return StatusCode(500);
            }
        }

        [HttpPut]
        [Route("functional-knowledge")]
        public ActionResult<FunctionalKnowledge> EditFunctionalKnowledgeItem(FunctionalKnowledge functionalKnowledge)
        {
            try
            {
                if (!CanUpdate(functionalKnowledge.Worker))
                    return Forbid();

                return _employeeEducationV2Service.EditFunctionalKnowledgeItem(functionalKnowledge);
            }
            catch (Exception e)
            {
                LogError("EmployeeEducationV2.EditFunctionalKnowledgeItem", e.Message);
                return StatusCode(500);
            }
        }

        [HttpDelete("functional-knowledge/{qId}")]
        public ActionResult DeleteFunctionalKnowledgeItem(int qId)
        {
            try
            {
                // The route carries only the item id, so the owning worker is looked up before the
                // check; if that lookup throws for an unknown id, the caller gets 500, not 404.
                if (!CanDelete(_employeeEducationV2Service.GetFunctionalKnowledgeWorker(qId)))
                    return Forbid();

                _employeeEducationV2Service.DeleteFunctionalKnowledgeItem(qId);
                return NoContent();
            }
            catch (Exception e)
            {
                LogError("EmployeeEducationV2.DeleteFunctionalKnowledgeItem", e.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Omitting the optional segment binds searchTerm to null, which is passed to the service
        /// unchanged.
        /// </summary>
        [HttpGet("education-classes-lookupitems/{searchTerm?}")]
        public ActionResult<IEnumerable<Select2Response>> GetEducationClasses(string searchTerm)
        {
            try
            {
                // ToList forces enumeration inside the try, so errors raised while the service's
                // sequence is read are also caught.
                return _employeeEducationV2Service.GetEducationClasses(searchTerm).ToList();
            }
            catch (Exception e)
            {
                LogError("EmployeeEducationV2.GetEducationClasses", e.Message);
                // On failure the caller gets 200 with an empty list, so a failed lookup looks the
                // same to the client as one with no matches.
                return new List<Select2Response>();
            }
        }

        [HttpGet("education-levels-lookupitems/{searchTerm?}")]
        public ActionResult<IEnumerable<EducationLevel>> GetEducationLevels(string searchTerm)
        {
            try
            {
                return _employeeEducationV2Service.GetEducationLevels(searchTerm).ToList();
            }
            catch (Exception e)
            {
                LogError("EmployeeEducationV2.GetEducationLevels", e.Message);
                return new List<EducationLevel>();
            }
        }

        [HttpGet("education-klasius-p-lookupitems/{searchTerm?}")]
        public ActionResult<IEnumerable<Select2Response>> GetEducationKlasiusP(string searchTerm)
        {
            try
            {
                return _employeeEducationV2Service.GetEducationKlasiusP(searchTerm).ToList();
            }
            catch (Exception e)
            {
                LogError("EmployeeEducationV2.GetEducationKlasiusP", e.Message);
                return new List<Select2Response>();
            }
        }

        [HttpGet("education-klasius-srv-lookupitems/{searchTerm?}")]
        public ActionResult<IEnumerable<Select2Response>> GetEducationKlasiusSRV(string searchTerm)
        {
            try
            {
                return _employeeEducationV2Service.GetEducationKlasiusSRV(searchTerm).ToList();
            }
            catch (Exception e)
            {
                LogError("EmployeeEducationV2.GetEducationKlasiusSRV", e.Message);
                return new List<Select2Response>();
            }
        }

        [HttpGet("education-qualification-levels-lookupitems/{searchTerm?}")]
        public ActionResult<IEnumerable<Select2Response>> GetEducationProfQualiLevels(string searchTerm)
        {
            try
            {
                return _employeeEducationV2Service.GetEducationProfQualiLevels(searchTerm).ToList();
            }
            catch (Exception e)
            {
                LogError("EmployeeEducationV2.GetEducationProfQualiLevels", e.Message);
                return new List<Select2Response>();
            }
        }

        [HttpGet("education-treinee-yrs-lookupitems/{searchTerm?}")]
        public ActionResult<IEnumerable<Select2Response>> GetEducationTreineeYrs(string searchTerm)
        {
            try
            {
                // The route and action name differ from the service method; this endpoint forwards
                // to GetApprenticeTreineeYrs.
                return _employeeEducationV2Service.GetApprenticeTreineeYrs(searchTerm).ToList();
            }
            catch (Exception e)
            {
                LogError("EmployeeEducationV2.GetEducationTreineeYrs", e.Message);
                return new List<Select2Response>();
            }
        }

        [HttpGet("functional-knowledge-lookupitems")]
        public ActionResult<IEnumerable<EducationLookupItem>> GetEducationsByPerformerAndName(string performer, string functionalKnowledge, string search = "")
        {
            try
            {
                // Unlike the other lookups, these values come from the query string; search
                // becomes an empty string when absent, not null.
                return _employeeEducationV2Service.GetEducationsByPerformerAndName(performer, functionalKnowledge, search).ToList();
            }
            catch (Exception exp)
            {
                LogError("EmployeeEducationV2.GetEducationsByPerformerAndName", exp.Message);
                return new List<EducationLookupItem>();
            }
        }

        #region Private Methods
        private void LogError(string action, string message)
        {
            // Only the exception message is logged, not the stack trace; a message over 1000
            // characters keeps its first 1000, so a 1500-character message loses its last 500.
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = 1,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = 4,
                Message = message.Length > 1000 ? message[..1000] : message,
                Status = 0,
                UserName = UserClaimsHelper.Username(User)
            });
        }

        /// <summary>
        /// Reading passes two checks: the granule gate, then a read right whose key depends on
        /// whether the worker is the caller's own identity.
        /// </summary>
        private bool CanAccess(string worker)
        {
            // If this gate fails, access is refused whatever the read rights are; CanUpdate and
            // CanDelete do not apply it.
            if (_userAuthService.NoneOrHasGranule("GR_WR"))
            {
                // A worker other than the caller's identity needs the first key; the caller's own
                // record uses the second.
                if (!_userAuthService.IsIdentityWorker(worker))
                    return _userAuthService.CanRead("HRKEDELAVCIIZOBRAZBA");

                return _userAuthService.CanRead("HRKEDLVCIZOBRAZBA");
            }
            else
                return false;
        }

        /// <summary>
        /// Uses the same key choice as CanAccess but checks write rights and skips the granule
        /// gate.
        /// </summary>
        private bool CanUpdate(string worker)
        {
            if (!_userAuthService.IsIdentityWorker(worker))
                return _userAuthService.CanWrite("HRKEDELAVCIIZOBRAZBA");

            return _userAuthService.CanWrite("HRKEDLVCIZOBRAZBA");
        }

        /// <summary>
        /// Mirrors CanUpdate with delete rights and is used by both delete endpoints.
        /// </summary>
        private bool CanDelete(string worker)
        {
            if (!_userAuthService.IsIdentityWorker(worker))
                return _userAuthService.CanDelete("HRKEDELAVCIIZOBRAZBA");

            return _userAuthService.CanDelete("HRKEDLVCIZOBRAZBA");
        }
        #endregion
    }
}
