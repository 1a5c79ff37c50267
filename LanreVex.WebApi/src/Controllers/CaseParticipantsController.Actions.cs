/*
 * Serves authorized endpoints under api/CaseParticipants that pass participant reads and writes
 * for cases straight to ICaseParticipantsService. Failures are handled differently by action. The
 * two reads return null. Add and Edit log and rethrow. Delete answers with a NotOk status.
 * UpdateShareOfCosts maps its outcomes to 400, 404 or 500 results. Every logged message is cut to
 * its first 1000 characters.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.BackOffice.Models;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class CaseParticipantsController : ControllerBase
    {
        private readonly ICaseParticipantsService _caseParticipantsService;
        /// <summary>
        /// The logger is typed with AuthenticationController, so entries are written under that
        /// category rather than this controller's.
        /// </summary>
        private readonly ILogger<AuthenticationController> _logger;

        public CaseParticipantsController(
            ICaseParticipantsService caseParticipantsService,
            ILogger<AuthenticationController> logger)
        {
            _caseParticipantsService = caseParticipantsService;
            _logger = logger;
        }

        /// <summary>
        /// The case number comes from the query string. An exception is logged and null is
        /// returned.
        /// </summary>
        [HttpGet]
        public List<PaCostDrvTmSubject>? Get(string caseNumber)
        {
            try
            {
                return _caseParticipantsService.GetParticipantsByCase(caseNumber);
            }
            catch (Exception ex)
            {
                LogError("CaseParticipants.Get", ex.Message.Length > 1000 ? ex.Message.Substring(0, 1000) : ex.Message);
                return null;
            }
        }

        [HttpPost]
        public PaCostDrvTmSubject? Add(PaCostDrvTmSubject participant)
        {
            try
            {
                return _caseParticipantsService.Add(participant);
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the original exception with its stack trace, leaving the
                // response to the framework's error handling.
                LogError("CaseParticipants.Add", ex.Message.Length > 1000 ? ex.Message.Substring(0, 1000) : ex.Message);
                throw;
            }
        }

        [HttpPatch]
        public PaCostDrvTmSubject? Edit(PaCostDrvTmSubject participant)
        {
            try
            {
                return _caseParticipantsService.Edit(participant);
            }
            catch (Exception ex)
            {
                LogError("CaseParticipants.Edit", ex.Message.Length > 1000 ? ex.Message.Substring(0, 1000) : ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Returns Ok whenever the service call completes without an exception. Any failure becomes
        /// NotOk.
        /// </summary>
        [HttpDelete]
        public StatusResponse Delete(int qId)
        {
            try
            {
                _caseParticipantsService.DeleteParticipant(qId);
                return StatusResponse.Ok();
            }
            catch (Exception ex)
            {
                LogError("CaseParticipants.Delete", ex.Message.Length > 1000 ? ex.Message.Substring(0, 1000) : ex.Message);
                return StatusResponse.NotOk();
            }
        }

        [HttpPost("UpdateShareOfCosts")]
        public ActionResult<PaCostDrvTmSubject>? UpdateShareOfCosts([FromBody] ShareOfCostsUpdateRequest request)
        {
            try
            {
                // A missing body or a QId of zero or less is rejected with 400 before the service
                // is called.
                if (request == null || request.QId <= 0)
                {
                    return BadRequest("Invalid request data");
                }

                // An omitted ShareOfCosts is sent as 0, so a request without it sets the share to
                // zero.
                var shareOfCosts = request.ShareOfCosts ?? 0;

                var result = _caseParticipantsService.UpdateShareOfCosts(request.QId, shareOfCosts);

                // A null result from the service is reported as 404 for the requested QId.
                if (result == null)
                {
                    return NotFound($"Participant with ID {request.QId} not found");
                }

                return Ok(result);
            }
            catch (Exception ex)
            {
                LogError("CaseParticipants.UpdateShareOfCosts", ex.Message.Length > 1000 ? ex.Message.Substring(0, 1000) : ex.Message);
                return StatusCode(500, "Failed to update share of costs");
            }
        }

        /// <summary>
        /// The case numbers come from the request body as a list and are all passed to the service
        /// in one call.
        /// </summary>
        [HttpPost("GetByCases")]
        public List<PaCostDrvTmSubject>? GetByCases([FromBody] List<string> caseNumbers)
        {
            try
            {
                return _caseParticipantsService.GetParticipantsByCases(caseNumbers);
            }
            catch (Exception ex)
            {
                LogError("CaseParticipants.GetByCases", ex.Message.Length > 1000 ? ex.Message.Substring(0, 1000) : ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Sends the same log fields as CaseEventController.LogError, but uses this project's
        /// LogAreaType, LogLevelType and LogStatusType enums, with the status cast to int.
        /// </summary>
        private void LogError(string action, string message)
        {
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = (int)LogAreaType.API,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevelType.Error,
                Message = message,
                Status = (int)LogStatusType.Failed,
                UserName = UserClaimsHelper.Username(User)
            });
        }
    }
}
