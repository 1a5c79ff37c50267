/*
 * Exposes a worker's education records over HTTP by handing each request to
 * IEmployeeEducationsService and returning its result. Write actions check the request first and
 * report the outcome as a StatusResponse. Any exception they raise is caught, logged through
 * LogError and turned into a failure response. The lookup actions return search results as
 * Select2Response lists for selection lists in the client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// The route resolves to api/EmployeeEducations. Authorize makes every action require an
    /// authenticated user. ApiController binds simple parameters from the query string and answers
    /// invalid model state with an automatic 400.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class EmployeeEducationsController : ControllerBase
    {
        private readonly IEmployeeEducationsService _employeeEducationsService;
        private readonly ILogger<AuthenticationController> _logger;

        public EmployeeEducationsController(IEmployeeEducationsService employeeEducationsService,
            ILogger<AuthenticationController> logger)
        {
            _employeeEducationsService = employeeEducationsService;
            _logger = logger;
        }

        [HttpGet]
        public ActionResult<EmployeeEducationsData> GetEducationsByWorker(string worker)
        {
            try
            {
                return _employeeEducationsService.GetEducationsByWorker(worker);
            }
            catch (Exception ex)
            {
                // The failure is only logged. The action then returns null in place of an
                // education result.
                LogError("EmployeeEducations.GetEducationsByWorker", ex.Message);

                return null;
            }
        }

        [HttpPost]
        public ActionResult<StatusResponse> SaveEducationData([FromBody] EmployeeEducation education)
        {
            try
            {
                // A null body and a missing or empty Worker are both rejected before the service
                // is called. An empty string counts as missing.
                if (education == null || string.IsNullOrEmpty(education.Worker))
                    return StatusResponse.NotOk();

                // The second argument is the caller's id, read from the User claims through
                // UserClaimsHelper.
                return _employeeEducationsService.SaveEducationData(education, UserClaimsHelper.Id(User));
            }
            catch (Exception ex)
            {
                LogError("EmployeeEducations.SaveEducationData", ex.Message);

                return StatusResponse.NotOk();
            }
        }

        [HttpPut]
        public ActionResult<StatusResponse> EditEducationsHistory([FromBody] List<EmployeeEducation> educations)
        {
            try
            {
                // An empty list is rejected the same way as a null one, so the service never
                // receives an empty batch.
                if (educations == null || !educations.Any())
                    return StatusResponse.NotOk();

                return _employeeEducationsService.EditEducationsHistory(educations);
            }
            catch (Exception ex)
            {
                LogError("EmployeeEducations.EditEducationsHistory", ex.Message);

                return StatusResponse.NotOk();
            }
        }

        [HttpDelete]
        public ActionResult<StatusResponse> Delete(string worker, int educationId)
        {
            try
            {
                // Ok is returned as soon as this call returns. A failure is reported only if the
                // service throws.
                _employeeEducationsService.Delete(worker, educationId);

                return StatusResponse.Ok();
            }
            catch (Exception ex)
            {
                LogError("EmployeeEducations.Delete", ex.Message);

                return StatusResponse.NotOk();
            }
        }

        #region LookItems GET
        /// <summary>
        /// The searchTerm segment is optional and is null when it is omitted. ToList enumerates the
        /// service's sequence inside the action rather than during serialization.
        /// </summary>
        [HttpGet("education-classes-lookupitems/{searchTerm?}")]
        public ActionResult<IEnumerable<Select2Response>> GetEducationClasses(string searchTerm)
        {
            return _employeeEducationsService.GetEducationClasses(searchTerm).ToList();
        }

        [HttpGet("education-levels-lookupitems/{searchTerm?}")]
        public ActionResult<IEnumerable<Select2Response>> GetEducationLevels(string searchTerm)
        {
            return _employeeEducationsService.GetEducationLevels(searchTerm).ToList();
        }

        [HttpGet("education-klasius-p-lookupitems/{searchTerm?}")]
        public ActionResult<IEnumerable<Select2Response>> GetEducationKlasiusP(string searchTerm)
        {
            return _employeeEducationsService.GetEducationKlasiusP(searchTerm).ToList();
        }

        [HttpGet("education-klasius-srv-lookupitems/{searchTerm?}")]
        public ActionResult<IEnumerable<Select2Response>> GetEducationKlasiusSRV(string searchTerm)
        {
            return _employeeEducationsService.GetEducationKlasiusSRV(searchTerm).ToList();
        }

        [HttpGet("education-qualification-levels-lookupitems/{searchTerm?}")]
        public ActionResult<IEnumerable<Select2Response>> GetEducationProfQualiLevels(string searchTerm)
        {
            return _employeeEducationsService.GetEducationProfQualiLevels(searchTerm).ToList();
        }

        [HttpGet("education-treinee-yrs-lookupitems/{searchTerm?}")]
        public ActionResult<IEnumerable<Select2Response>> GetEducationTreineeYrs(string searchTerm)
        {
            return _employeeEducationsService.GetApprenticeTreineeYrs(searchTerm).ToList();
        }
        #endregion

        #region Helper Actions
        /// <summary>
        /// Builds one LogModelOut entry from the calling user's domain and username claims, with
        /// fixed area, level and status codes. The message is cut to its first 1000 characters, so
        /// a 1500-character message logs only characters 0 to 999.
        /// </summary>
        private void LogError(string action, string message)
        {
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Domain = UserClaimsHelper.Domain(User),
                Area = (int)AreaType.WebApi,
                LogLevel = (int)LogLevelType.Error,
                Message = message.Length > 1000 ? message[..1000] : message,
                Status = (int)LogStatusType.New,
                UserName = UserClaimsHelper.Username(User)
            });
        }
        #endregion
    }
}
