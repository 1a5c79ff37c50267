/*
 * Exposes HTTP endpoints under api/v2/employeehealth for reading, adding, updating and deleting a
 * worker's health and disability records, and for listing disability periods. Each worker-scoped
 * endpoint checks the worker against the caller through the user auth service and returns Forbid
 * when the check fails. Writes are staged through the health or disability manager and then
 * committed with one unit-of-work Save. Add and update endpoints then re-query, so the response
 * carries the stored row. Failures are caught, logged through LogError with the action name, and
 * returned as a 500 status or a NotOk status response.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers.v2
{
    /// <summary>
    /// Every action requires an authenticated caller; per-worker rights are checked separately
    /// inside each action.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/v2/employeehealth")]
    public class EmployeeHealthV2Controller : ControllerBase
    {
        private readonly ITHrPrsnDisabilityManager _tHrPrsnDisabilityManager;
        private readonly ITHrPrsnHealthManager _tHrPrsnHealthManager;
        /// <summary>
        /// Health records returned in responses are read through this manager, while health writes
        /// go through the manager above.
        /// </summary>
        private readonly IVHrPrsnHealthManager _vHrPrsnHealthManager;
        private readonly IMapper _mapper;
        /// <summary>
        /// Managers only stage changes, so each write action calls Save on this unit of work once,
        /// after its staging.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<AuthenticationController> _logger;
        private readonly IUserAuthV2Service _userAuthService;

        public EmployeeHealthV2Controller(
            ITHrPrsnDisabilityManager tHrPrsnDisabilityManager,
            ITHrPrsnHealthManager tHrPrsnHealthManager,
            IVHrPrsnHealthManager vHrPrsnHealthManager,
            IMapper mapper,
            IUnitOfWork unitOfWork,
            ILogger<AuthenticationController> logger,
            IUserAuthV2Service userAuthService)
        {
            _tHrPrsnDisabilityManager = tHrPrsnDisabilityManager;
            _tHrPrsnHealthManager = tHrPrsnHealthManager;
            _vHrPrsnHealthManager = vHrPrsnHealthManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _logger = logger;
            _userAuthService = userAuthService;
        }

        /// <summary>
        /// Reads both lists for one worker given in the query string. The caller needs read rights
        /// on both health and disability, or neither list is returned. There is no try/catch here,
        /// so a manager failure propagates instead of going through LogError.
        /// </summary>
        [HttpGet]
        public ActionResult<EmployeeHealthData> GetByWorker(string worker)
        {
            if (!CanAccess(worker))
                return Forbid();

            // ToList runs both projected queries before the response object is returned.
            var result = new EmployeeHealthData()
            {
                EmployeeHealth = _mapper.ProjectTo<EmployeeHealth>(_vHrPrsnHealthManager.GetByWorker(worker)).ToList(),
                EmployeeDisability = _mapper.ProjectTo<EmployeeDisability>(_tHrPrsnDisabilityManager.GetByWorker(worker)).ToList()
            };

            return result;
        }

        [HttpPost("health")]
        public ActionResult<EmployeeHealth> AddEmployeeHealth([FromBody] EmployeeHealth model)
        {
            try
            {
                if (!CanUpdateHealthDisability(model.Worker))
                    return Forbid();

                // The entity returned by the manager supplies the worker and id used to read the
                // record back after saving.
                var result = _tHrPrsnHealthManager.Add(_mapper.Map<THrPrsnHealth>(model));
                _unitOfWork.Save();
                // Reads the added row back after Save, keyed by the returned entity;
                // FirstOrDefault yields null when no row matches.
                return _mapper.ProjectTo<EmployeeHealth>(_vHrPrsnHealthManager.GetEmployeeHealth(result.AcWorker, result.AnId)).FirstOrDefault();
            }
            catch (Exception e)
            {
                LogError($"EmployeeHealthV2.{nameof(EmployeeHealthV2Controller.AddEmployeeHealth)}", e.Message);
                // On failure only the exception message is logged, and a server error status is
                // returned in place of the result.
                return StatusCode(500);
            }
        }

        [HttpPut("health")]
        public ActionResult<EmployeeHealth> UpdateEmployeeHealth([FromBody] EmployeeHealth model)
        {
            try
            {
                if (!CanUpdateHealthDisability(model.Worker))
                    return Forbid();

                // Update's result is not used, so the read-back below is keyed by the incoming
                // model's Worker and Id.
                _tHrPrsnHealthManager.Update(_mapper.Map<THrPrsnHealth>(model));
                _unitOfWork.Save();
                return _mapper.ProjectTo<EmployeeHealth>(_vHrPrsnHealthManager.GetEmployeeHealth(model.Worker, model.Id)).FirstOrDefault();
            }
            catch (Exception e)
            {
                LogError($"EmployeeHealthV2.{nameof(EmployeeHealthV2Controller.UpdateEmployeeHealth)}", e.Message);
                return StatusCode(500);
            }
        }

        [HttpPost("disability")]
        public ActionResult<EmployeeDisability> AddEmployeeDisability([FromBody] EmployeeDisability model)
        {
            try
            {
                if (!CanUpdateHealthDisability(model.Worker))
                    return Forbid();

                var result = _tHrPrsnDisabilityManager.Add(_mapper.Map<THrPrsnDisability>(model));
                _unitOfWork.Save();
                // Disability rows are read back by worker and period start rather than by a
                // numeric id, and through the disability manager itself.
                return _mapper.ProjectTo<EmployeeDisability>(_tHrPrsnDisabilityManager.GetEmployeeDisability(result.AcWorker, result.AcPeriodStart)).FirstOrDefault();
            }
            catch (Exception e)
            {
                LogError($"EmployeeHealthV2.{nameof(EmployeeHealthV2Controller.AddEmployeeDisability)}", e.Message);
                return StatusCode(500);
            }
        }

        [HttpPut("disability")]
        public ActionResult<EmployeeDisability> UpdateEmployeeDisability([FromBody] EmployeeDisability model)
        {
            try
            {
                if (!CanUpdateHealthDisability(model.Worker))
                    return Forbid();

                _tHrPrsnDisabilityManager.Update(_mapper.Map<THrPrsnDisability>(model));
                _unitOfWork.Save();
                return _mapper.ProjectTo<EmployeeDisability>(_tHrPrsnDisabilityManager.GetEmployeeDisability(model.Worker, model.PeriodStart)).FirstOrDefault();
            }
            catch (Exception e)
            {
                LogError($"EmployeeHealthV2.{nameof(EmployeeHealthV2Controller.UpdateEmployeeDisability)}", e.Message);
                return StatusCode(500);
            }
        }

        /// <summary>
        /// Stages an update for every health and disability entry in the body and commits them all
        /// in one Save call. Each entry is passed to Update; this action has no add path.
        /// </summary>
        [HttpPut]
        public ActionResult<StatusResponse> SaveAllEmployeeHealthData([FromBody] EmployeeHealthData model)
        {
            try
            {
                // Collects each distinct worker named in either list. For health workers A, A and
                // disability worker B, the result is A, B. A null model or a null list contributes
                // nothing.
                var workers = (model?.EmployeeHealth?.Select(x => x.Worker) ?? Enumerable.Empty<string>())
                    .Concat(model?.EmployeeDisability?.Select(x => x.Worker) ?? Enumerable.Empty<string>())
                    .Distinct()
                    .ToList();

                // Forbids when no worker was found, when any entry has a null or empty worker, or
                // when the caller lacks write rights for any one of them; Any stops at the first
                // failing worker. As a result, a null or empty body gets Forbid, not Ok.
                if (workers.Count == 0 || workers.Any(w => string.IsNullOrEmpty(w) || !CanUpdateHealthDisability(w)))
                    return Forbid();

                if (model != null)
                {
                    if (model.EmployeeHealth != null)
                    {
                        foreach (var health in model.EmployeeHealth)
                        {
                            _tHrPrsnHealthManager.Update(_mapper.Map<THrPrsnHealth>(health));
                        }
                    }
                    if (model.EmployeeDisability != null)
                    {
                        foreach (var disability in model.EmployeeDisability)
                        {
                            _tHrPrsnDisabilityManager.Update(_mapper.Map<THrPrsnDisability>(disability));
                        }
                    }

                    _unitOfWork.Save();
                }

                return StatusResponse.Ok();
            }
            catch (Exception e)
            {
                LogError($"EmployeeHealthV2.{nameof(EmployeeHealthV2Controller.SaveAllEmployeeHealthData)}", e.Message);
                // Unlike the single-record add and update actions, a failure here is reported as a
                // NotOk status response rather than a 500 code.
                return StatusResponse.NotOk();
            }
        }

        /// <summary>
        /// Deletes one health record identified by the worker and numeric id from the route, and
        /// requires delete rights rather than write rights.
        /// </summary>
        [HttpDelete("{worker}/{id}")]
        public ActionResult<StatusResponse> DeleteEmployeeHalth(string worker, int id)
        {
            try
            {
                if (!CanDeleteHealthDisability(worker))
                    return Forbid();

                _tHrPrsnHealthManager.Delete(worker, id);
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (Exception e)
            {
                LogError($"EmployeeHealthV2.{nameof(EmployeeHealthV2Controller.DeleteEmployeeHalth)}", e.Message);
                return StatusResponse.NotOk();
            }
        }

        /// <summary>
        /// The period start segment is optional; when it is omitted, the empty default string is
        /// what reaches the manager's Delete.
        /// </summary>
        [HttpDelete("disability/{worker}/{periodStart?}")]
        public ActionResult<StatusResponse> DeleteEmployeeDisability(string worker, string periodStart = "")
        {
            try
            {
                if (!CanDeleteHealthDisability(worker))
                    return Forbid();

                _tHrPrsnDisabilityManager.Delete(worker, periodStart);
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (Exception e)
            {
                LogError($"EmployeeHealthV2.{nameof(EmployeeHealthV2Controller.DeleteEmployeeDisability)}", e.Message);
                return StatusResponse.NotOk();
            }
        }

        /// <summary>
        /// No per-worker check is made here, so any authenticated caller gets the list. Each period
        /// string becomes both the key and the value of an option.
        /// </summary>
        [HttpGet("periods")]
        public ActionResult<IEnumerable<Select2Response>> GetPeriods()
        {
            return _tHrPrsnDisabilityManager.GetPeriods().Select(x => new Select2Response
            {
                Key = x.AcPeriod,
                Value = x.AcPeriod,
            }).ToList();
        }

        private void LogError(string action, string message)
        {
            // Fills the log entry with the user name and domain taken from the caller's claims.
            // Messages longer than 1000 characters are cut to their first 1000; a 1500-character
            // message keeps characters 0 to 999. Area, LogLevel and Status are fixed for every
            // entry.
            _logger.LogError(new LogModelOut()
            {
                Action = action,
                Area = 1,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = 4,
                Message = message.Length > 1000 ? message.Substring(0, 1000) : message,
                Status = 0,
                UserName = UserClaimsHelper.Username(User)
            });
        }

        /// <summary>
        /// Picks the permission key by whether the worker is the caller's own identity: one read
        /// key covers the caller's own record, another covers other workers. The two branches test
        /// opposite results of IsIdentityWorker, so for a given answer only one key is consulted.
        /// </summary>
        private bool CanAccessHealthStatus(string worker)
        {
            return (_userAuthService.IsIdentityWorker(worker) && _userAuthService.CanRead("HRKEDLVCZDRAVSTVENO")) 
                || (!_userAuthService.IsIdentityWorker(worker) && _userAuthService.CanRead("HRKEDELAVCIZDRAVSTVENO"));
        }

        private bool CanAccessDisability(string worker)
        {
            return (_userAuthService.IsIdentityWorker(worker) && _userAuthService.CanRead("HRKEDLVCZDRAVSTVENOINVALID"))
                || (!_userAuthService.IsIdentityWorker(worker) && _userAuthService.CanRead("HRKEDELAVCIZDRAVSTVENOINVALID"));
        }

        /// <summary>
        /// Both the health and the disability read rights must hold for the worker.
        /// </summary>
        private bool CanAccess(string worker)
        {
            return CanAccessHealthStatus(worker) && CanAccessDisability(worker);
        }

        /// <summary>
        /// Writes to both health and disability records are gated by this single pair of keys,
        /// split by own identity in the same way as the read checks.
        /// </summary>
        private bool CanUpdateHealthDisability(string worker)
        {
            return (_userAuthService.IsIdentityWorker(worker) && _userAuthService.CanWrite("HRKEDLVCZDRAVSTVENOINVALID"))
                || (!_userAuthService.IsIdentityWorker(worker) && _userAuthService.CanWrite("HRKEDELAVCIZDRAVSTVENOINVALID"));
        }

        /// <summary>
        /// Uses the same own-identity split and the same pair of keys as the write check, but tests
        /// delete rights.
        /// </summary>
        private bool CanDeleteHealthDisability(string worker)
        {
            return (_userAuthService.IsIdentityWorker(worker) && _userAuthService.CanDelete("HRKEDLVCZDRAVSTVENOINVALID"))
                || (!_userAuthService.IsIdentityWorker(worker) && _userAuthService.CanDelete("HRKEDELAVCIZDRAVSTVENOINVALID"));
        }
    }
}
