/*
 * Serves foreign-worker data: reading it by worker, saving it, editing and deleting history notes,
 * and two lookups for work permit names and issuers. Rights depend on IsIdentityWorker for the
 * target worker, which selects one of two permission codes in the private helpers. Exceptions are
 * logged through LogError, then turned into status 500, or into a null result for the lookups.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.v2.Interfaces;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Controllers.v2
{
    [Authorize]
    [ApiController]
    [Route("api/v2/foreigners")]
    public class ForeignersV2Controller : ControllerBase
    {
        private readonly IForeignersV2Service _foreignersV2Service;
        private readonly IForeignersService _foreignersService;
        private readonly ILogger<ForeignersV2Controller> _logger;
        private readonly LanreVex.WebApi.Services.Interfaces.v2.IUserAuthV2Service _userAuthService;

        public ForeignersV2Controller(IForeignersV2Service foreignersV2Service, IForeignersService foreignersService, ILogger<ForeignersV2Controller> logger, LanreVex.WebApi.Services.Interfaces.v2.IUserAuthV2Service userAuthService)
        {
            _foreignersV2Service = foreignersV2Service;
            _foreignersService = foreignersService;
            _logger = logger;
            _userAuthService = userAuthService;
        }

        /// <summary>
        /// The rights check sits inside the try, so a failure while resolving rights also ends as
        /// 500.
        /// </summary>
        [HttpGet("get-by-worker")]
        public ActionResult<ForeignerData> GetForeignersByWorker(string id)
        {
            try
            {
                if (!CanAccess(id))
                    return Forbid();

                return _foreignersV2Service.GetByWorker(id);
            }
            catch (Exception ex)
            {
                LogError("ForeignersV2.GetForeignersByWorker", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Saving goes through the older IForeignersService, not the V2 service. Rights are checked
        /// against the Worker value taken from the request body.
        /// </summary>
        [HttpPost]
        public ActionResult<StatusResponse> SaveForeignerData([FromBody] Foreigner foreigner)
        {
            try
            {
                if (!CanUpdate(foreigner.Worker))
                    return Forbid();

                return _foreignersService.SaveForeignerData(foreigner, UserClaimsHelper.Id(User));
            }
            catch (Exception ex)
            {
                LogError("Foreigners.SaveForeignerData", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpPost("save-history-note")]
        public ActionResult<ForeignerNote> SaveForeignerHistoryNote([FromBody] ForeignerNote note)
        {
            try
            {
                // The note is loaded from storage by QId, and rights are checked against the
                // stored note's worker rather than anything in the body.
                var notatka = _foreignersV2Service.GetForeignerHistoryItem(note.QId);
                // When no stored note matches, the action returns null without any rights check.
                if (notatka == null)
                    return null;

                if (!CanUpdate(notatka.AcWorker))
                    return Forbid();

                return _foreignersV2Service.SaveForeignerHistoryNote(notatka, note);
            }
            catch (Exception ex)
            {
                LogError("Foreigners.SaveForeignerHistoryNote", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// A missing history item and a delete that returns false both answer 500, not 404.
        /// </summary>
        [HttpDelete("delete-history-item/{qId}")]
        public ActionResult<StatusResponse> DeleteForeignerHistoryItem(int qId)
        {
            try
            {
                var notatka = _foreignersV2Service.GetForeignerHistoryItem(qId);
                if (notatka == null)
                    return StatusCode(500);

                if (!CanDeleteHistory(notatka.AcWorker))
                    return Forbid();

                if (_foreignersV2Service.DeleteForeignerHistoryItem(notatka))
                    return Ok();

                return StatusCode(500);
            }
            catch (Exception ex)
            {
                LogError("Foreigners.DeleteForeignerHistoryItem", ex.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// The lookups perform no permission check. The type comes from the route, and searchTerm
        /// defaults to an empty string.
        /// </summary>
        [HttpGet("get-work-permit-name-lookup/{type}")]
        public IEnumerable<Select2Response> GetWorkPermitNameLookupItems(string type, [FromQuery] string searchTerm = "")
        {
            try
            {
                return _foreignersV2Service.GetWorkPermitNameLookupItems(type, searchTerm);
            }
            catch (Exception ex)
            {
                LogError("ForeignersV2.GetWorkPermitNameLookupItems", ex.Message);
                // Returning null after logging hides the failure from the client instead of
                // answering 500.
                return null;
            }
        }

        [HttpGet("get-work-permit-issuer-lookup")]
        public IEnumerable<Select2Response> GetWorkPermitIssuerLookupItems([FromQuery] string searchTerm = "")
        {
            try
            {
                return _foreignersV2Service.GetWorkPermitIssuerLookupItems(searchTerm);
            }
            catch (Exception ex)
            {
                LogError("ForeignersV2.GetWorkPermitIssuerLookupItems", ex.Message);
                return null;
            }
        }

        #region Privates
        /// <summary>
        /// Only the exception message is logged, cut to its first 1000 characters. A 1500-character
        /// message keeps characters 0 to 999.
        /// </summary>
        private void LogError(string action, string message)
        {
            _logger.LogError(
                         new Contracts.LogModelOut
                         {
                             Action = action,
                             Area = (int)LogAreaType.API,
                             Domain = UserClaimsHelper.Domain(User),
                             LogLevel = (int)LogLevelType.Error,
                             Message = message.Length > 1000 ? message.Substring(0, 1000) : message,
                             Status = (int)LogStatusType.Failed,
                             UserName = UserClaimsHelper.Username(User)
                         }
                     );
        }

        /// <summary>
        /// Exactly one permission code is consulted. When IsIdentityWorker is true, read rights on
        /// HRKEDLVCPODATKIOTUJCI are required; otherwise read rights on HRKEDELAVCIPODATKIOTUJCI.
        /// </summary>
        private bool CanAccess(string worker)
        {
            bool workerEmployee = _userAuthService.IsIdentityWorker(worker);
            return (workerEmployee && _userAuthService.CanRead("HRKEDLVCPODATKIOTUJCI"))
                || (!workerEmployee && _userAuthService.CanRead("HRKEDELAVCIPODATKIOTUJCI"));
        }

        /// <summary>
        /// Follows the same code selection as CanAccess, but with write rights.
        /// </summary>
        private bool CanUpdate(string worker)
        {
            bool workerEmployee = _userAuthService.IsIdentityWorker(worker);
            return (workerEmployee && _userAuthService.CanWrite("HRKEDLVCPODATKIOTUJCI"))
                || (!workerEmployee && _userAuthService.CanWrite("HRKEDELAVCIPODATKIOTUJCI"));
        }

        /// <summary>
        /// Follows the same code selection as CanAccess, but with delete rights.
        /// </summary>
        private bool CanDeleteHistory(string worker)
        {
            bool workerEmployee = _userAuthService.IsIdentityWorker(worker);
            return (workerEmployee && _userAuthService.CanDelete("HRKEDLVCPODATKIOTUJCI"))
                || (!workerEmployee && _userAuthService.CanDelete("HRKEDELAVCIPODATKIOTUJCI"));
        }
        #endregion
    }
}
