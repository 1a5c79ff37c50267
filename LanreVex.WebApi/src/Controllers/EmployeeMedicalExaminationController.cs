/*
 * Serves medical examination records for a worker under api/v1/medicalexamination. Each create,
 * read, update and delete action first checks a right through IUserAuthV2Service, and denied
 * requests end in Forbid before the service is called. The right is checked against one of two
 * permission codes, depending on whether IsIdentityWorker returns true for the requested worker.
 * Failures are logged through LogError and answered with a 500 status or NotOk. The two lookup
 * actions perform no per-worker check and return null after a logged failure.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.Interfaces.v2;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/v1/medicalexamination")]
    public class EmployeeMedicalExaminationController : ControllerBase
    {
        private readonly ILogger<EmployeeMedicalExaminationController> _logger;
        private readonly IEmployeeMedicalExaminationService _medicalExaminationService;
        private readonly IUserAuthV2Service _userAuthService;

        public EmployeeMedicalExaminationController(
            IEmployeeMedicalExaminationService medicalExaminationService,
            ILogger<EmployeeMedicalExaminationController> logger,
            IUserAuthV2Service userAuthService)
        {
            _medicalExaminationService = medicalExaminationService;
            _logger = logger;
            _userAuthService = userAuthService;
        }

        [HttpGet]
        public ActionResult<IEnumerable<EmployeeMedicalExamination>> GetByWorker(string worker)
        {
            try
            {
                // The check runs before the service call, so nothing is read for a caller without
                // the read right.
                if (!CanAccess(worker))
                {
                    return Forbid();
                }

                return Ok(_medicalExaminationService.GetByWorker(worker));
            }
            catch (Exception ex)
            {
                LogError("MedicalExamination.GetByWorker", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpPost("{worker}")]
        public ActionResult<EmployeeMedicalExamination> Create(string worker, [FromBody] EmployeeMedicalExamination model)
        {
            try
            {
                if (!CanUpdate(worker))
                    return Forbid();

                // The worker from the route overwrites any Worker value in the body. This keeps
                // the record written tied to the worker whose rights were checked.
                model.Worker = worker;

                return _medicalExaminationService.Create(model);
            }
            catch (Exception ex)
            {
                LogError("MedicalExamination.Create", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpPut("{worker}")]
        public ActionResult<EmployeeMedicalExamination> Update(string worker, [FromBody] EmployeeMedicalExamination model)
        {
            try
            {
                if (!CanUpdate(worker))
                    return Forbid();

                // The route worker again replaces the body's value, for the same reason as in
                // Create.
                model.Worker = worker;

                return _medicalExaminationService.Update(model);
            }
            catch (Exception ex)
            {
                LogError("MedicalExamination.Update", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpDelete("{worker}/{id}")]
        public ActionResult<StatusResponse> Delete(string worker, int id)
        {
            try
            {
                if (!CanDelete(worker))
                    return Forbid();

                // The service decides the StatusResponse here, unlike controllers that report Ok
                // once the call returns.
                return _medicalExaminationService.Delete(worker, id);
            }
            catch (Exception ex)
            {
                LogError("MedicalExamination.Delete", ex.Message);
                return StatusResponse.NotOk();
            }
        }


        /// <summary>
        /// Search defaults to an empty string when the query parameter is absent. After a failure
        /// the action returns null, which ASP.NET Core by default sends as 204 No Content.
        /// </summary>
        [HttpGet("mednotes")]
        public IEnumerable<Contracts.v2.LookupResponse> GetMedNoteLookup([FromQuery] string search = "")
        {
            try
            {
                return _medicalExaminationService.GetMedNoteLookup(search);
            }
            catch (Exception ex)
            {
                LogError("MedicalExamination.GetMedNoteLookup", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Both dept and search default to empty strings, so the lookup can be called with neither
        /// one.
        /// </summary>
        [HttpGet("setinspect")]
        public IEnumerable<SetInspectLookup> GetSetInspectLookup([FromQuery] string dept = "", [FromQuery] string search = "")
        {
            try
            {
                return _medicalExaminationService.GetSetInspectLookup(dept, search);
            }
            catch (Exception ex)
            {
                LogError("MedicalExamination.GetSetInspectLookup", ex.Message);
                return null;
            }
        }

        #region Security Rights
        /// <summary>
        /// If IsIdentityWorker is false, the read right on the first code decides. Otherwise the
        /// read right on the second code decides. For example, a worker for which IsIdentityWorker
        /// returns true is checked with CanRead on the second code.
        /// </summary>
        private bool CanAccess(string worker)
        {
            return !_userAuthService.IsIdentityWorker(worker)
                ? _userAuthService.CanRead("HRKEDELAVCIZDRAVSTVENOZDRPREG")
                : _userAuthService.CanRead("HRKEDLVCZDRAVSTVENOZDRPREG");
        }

        /// <summary>
        /// Chooses between the codes the same way as CanAccess, but asks for the write right.
        /// </summary>
        private bool CanUpdate(string worker)
        {
            return !_userAuthService.IsIdentityWorker(worker)
                ? _userAuthService.CanWrite("HRKEDELAVCIZDRAVSTVENOZDRPREG")
                : _userAuthService.CanWrite("HRKEDLVCZDRAVSTVENOZDRPREG");
        }

        /// <summary>
        /// Chooses between the codes the same way as CanAccess, but asks for the delete right.
        /// </summary>
        private bool CanDelete(string worker)
        {
            return !_userAuthService.IsIdentityWorker(worker)
                ? _userAuthService.CanDelete("HRKEDELAVCIZDRAVSTVENOZDRPREG")
                : _userAuthService.CanDelete("HRKEDLVCZDRAVSTVENOZDRPREG");
        }
        #endregion

        #region Helper Actions
        /// <summary>
        /// Messages longer than 1000 characters are cut to their first 1000 before logging. Domain
        /// and username come from the caller's claims.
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
