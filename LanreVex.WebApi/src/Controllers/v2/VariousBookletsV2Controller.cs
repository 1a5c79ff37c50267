/*
 * Reads, adds, updates, saves and deletes the booklet entries of an employee (worker). Every
 * action first runs a permission helper and then delegates to the service, passing the caller's
 * user id for writes. Permissions depend on whether the worker is the caller's own
 * (IsIdentityWorker). Own and other workers are checked against different permission codes, and
 * writes and deletes also depend on the caller's granules, "GR_WR" in particular, and on leader
 * status. Exceptions are logged with their message only. Reads then return an empty list, and the
 * other actions return 500.
 */
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;

namespace LanreVex.WebApi.Controllers.v2
{
    [ApiController]
    [Route("api/v2/variousbooklets")]
    public class VariousBookletsV2Controller : ControllerBase
    {
        private readonly IVariousBookletsV2Service _variousBookletsV2Service;
        private readonly Microsoft.Extensions.Logging.ILogger<VariousBookletsV2Controller> _logger;
        private readonly IUserAuthV2Service _userAuthService;

        public VariousBookletsV2Controller(
            IVariousBookletsV2Service variousBookletsV2Service, 
            Microsoft.Extensions.Logging.ILogger<VariousBookletsV2Controller> logger,
            IUserAuthV2Service userAuthService)
        {
            this._variousBookletsV2Service = variousBookletsV2Service;
            this._logger = logger;
            this._userAuthService = userAuthService;
        }

        [HttpGet]
        public ActionResult<List<EmployeeVariousBooklet>> GetEmployeeVariousBookletData(string worker)
        {
            try
            {
                // A denied check returns 403 without calling the service.
                if (CanAccessBooklets(worker))
                {
                    return _variousBookletsV2Service.GetEmployeeVariousBookletData(worker);
                }
                return StatusCode(403);
            }
            catch (Exception ex)
            {
                LogError("VariousBookletsV2.GetEmployeeVariousBookletData", ex.Message);
                // A read failure still returns 200 with an empty list, so the caller cannot tell
                // an error from a worker who has no booklets.
                return new List<EmployeeVariousBooklet>();
            }
        }
        [HttpPost]
        public ActionResult<EmployeeVariousBooklet> AddBooklet([FromBody]EmployeeVariousBooklet model)
        {
            try
            {
                // A null body makes model.Worker throw, and the catch turns that into 500.
                if (CanUpdateBooklet(model.Worker))
                {
                    return _variousBookletsV2Service.AddBooklet(model, UserClaimsHelper.Id(User));
                }
                return StatusCode(403);
            }
            catch (Exception ex)
            {
                LogError("VariousBookletsV2.AddBooklet", ex.Message);
                return StatusCode(500);
            }
        }
        [HttpPut]
        public ActionResult<EmployeeVariousBooklet> UpdateBooklet([FromBody] EmployeeVariousBooklet model)
        {
            try
            {
                if (CanUpdateBooklet(model.Worker))
                {
                    return _variousBookletsV2Service.UpdateBooklet(model, UserClaimsHelper.Id(User));
                }
                return StatusCode(403);
            }
            catch (Exception ex)
            {
                LogError("VariousBookletsV2.UpdateBooklet", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpPost("save")]
        public ActionResult<StatusResponse> SaveBooklets([FromBody] List<EmployeeVariousBooklet> model)
        {
            try
            {
                // All is true for an empty list, so the first-element check then decides, and it
                // passes a null worker. Every element is checked, including null ones, and a
                // single denied worker rejects the whole batch. A null list throws and ends in
                // 500.
                if (CanUpdateBooklet(model.FirstOrDefault()?.Worker) && model.All(b => CanUpdateBooklet(b?.Worker)))
                {
                    return _variousBookletsV2Service.SaveBooklets(model, UserClaimsHelper.Id(User));
                }
                return StatusCode(403);
            }
            catch (Exception ex)
            {
                LogError("VariousBookletsV2.SaveBooklet", ex.Message);
                return StatusCode(500);
            }
        }

        [HttpDelete("{worker}/{qid}")]
        public ActionResult DeleteBooklet(string worker, int qid)
        {
            try
            {
                if (CanDeleteBooklet(worker))
                {
                    _variousBookletsV2Service.DeleteBooklet(worker, qid);

                    // 204 is returned once the service call completes, without reporting whether a
                    // booklet with that qid existed.
                    return NoContent();
                }
                return StatusCode(403);
            }
            catch (Exception ex)
            {
                LogError("VariousBookletsV2.DeleteBooklet", ex.Message);
                return StatusCode(500);
            }
        }

        private void LogError(string action, string message)
        {
            // Area, LogLevel and Status are fixed values for every action. Only the action name,
            // the message and the caller's identity vary.
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = 1,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = 4,
                Message = message,
                Status = 0,
                UserName = UserClaimsHelper.Username(User)
            });
        }

        /// <summary>
        /// For the caller's own worker, the three "HRKEDELAVCISS"/"HRKEDLVC…" read codes are
        /// needed. For any other worker, the three "HRKEDELAVCI…" codes are needed. All three codes
        /// in the matching group must be readable.
        /// </summary>
        private bool CanAccessBooklets(string worker)
        {
            return (!_userAuthService.IsIdentityWorker(worker)
                    && _userAuthService.CanRead("HRKEDELAVCI")
                    && _userAuthService.CanRead("HRKEDELAVCIPODATKIO")
                    && _userAuthService.CanRead("HRKEDELAVCIPODATKIOKNJRAZ"))
                   || (_userAuthService.IsIdentityWorker(worker)
                       && _userAuthService.CanRead("HRKEDELAVCISS")
                       && _userAuthService.CanRead("HRKEDLVCPODATKIO")
                       && _userAuthService.CanRead("HRKEDLVCPODATKIOKNJRAZ"));
        }
        
        /// <summary>
        /// Trace: for the own worker, with granules but no GR_WR, the result is false whatever the
        /// write rights. For another worker with no granules at all, only the write code matters.
        /// For another worker with GR_WR, IsPersonOnlyLeader must also be true. For another worker
        /// with granules but no GR_WR, the result is false.
        /// </summary>
        private bool CanUpdateBooklet(string worker)
        {
            var isOwnWorker = _userAuthService.IsIdentityWorker(worker);
            var hasAnyGranule = _userAuthService.HasAnyGranule();
            var hasGranuleWR = _userAuthService.HasGranule("GR_WR");

            return (isOwnWorker
                       && (hasGranuleWR || !hasAnyGranule)
                       && _userAuthService.CanWrite("HRKEDLVCPODATKIOKNJRAZ"))
                   || (!isOwnWorker
                   && ((!hasAnyGranule) || (hasGranuleWR && _userAuthService.IsPersonOnlyLeader()))
                   && _userAuthService.CanWrite("HRKEDELAVCIPODATKIOKNJRAZ"));
        }
        /// <summary>
        /// Follows the same granule and leader rules as CanUpdateBooklet, but with CanDelete on the
        /// same two codes.
        /// </summary>
        private bool CanDeleteBooklet(string worker)
        {
            var isOwnWorker = _userAuthService.IsIdentityWorker(worker);
            var hasAnyGranule = _userAuthService.HasAnyGranule();
            var hasGranuleWR = _userAuthService.HasGranule("GR_WR");

            return (isOwnWorker
                    && (hasGranuleWR || !hasAnyGranule)
                       && _userAuthService.CanDelete("HRKEDLVCPODATKIOKNJRAZ"))
                   || (!isOwnWorker
                       && ((!hasAnyGranule) || (hasGranuleWR && _userAuthService.IsPersonOnlyLeader()))
                       && _userAuthService.CanDelete("HRKEDELAVCIPODATKIOKNJRAZ"));
        }
    }
}
