/*
 * Lists, saves and deletes time-record settings through one manager, committing each write on the
 * shared unit of work. Save catches exceptions, logs a truncated message and returns not-ok.
 * Delete has no handler, so a failure there propagates out of the action instead of becoming a
 * status response.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/v1/set-time-records")]
    public class SetTimeRecordsController : PantheonController
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly ITHrSetTimeRecordsManager _tHrSetTimeRecordsManager;
        private readonly ILogger<AuthenticationController> _logger;

        public SetTimeRecordsController(IUnitOfWork unitOfWork, 
            ITHrSetTimeRecordsManager tHrSetTimeRecordsManager, ILogger<AuthenticationController> logger)
        {
            _unitOfWork = unitOfWork;
            _tHrSetTimeRecordsManager = tHrSetTimeRecordsManager;
            _logger = logger;
        }

        [HttpGet]
        public ActionResult<IEnumerable<SetTimeRecord>> GetTimeRecords()
        {
            // The manager's sequence is materialised here, so the query runs before the response
            // is built.
            return _tHrSetTimeRecordsManager.GetTimeRecords().ToList();
        }

        [HttpDelete("{anQid}")]
        public ActionResult<StatusResponse> Delete(int anQid)
        {
            // The only delete failure that becomes not-ok is a false result from the manager; the
            // commit is then skipped. Exceptions from the manager or from the commit are not
            // caught.
            if (!_tHrSetTimeRecordsManager.Delete(anQid))
                return StatusResponse.NotOk();
            _unitOfWork.Save();
            return StatusResponse.Ok();
        }

        [HttpPost]
        public ActionResult<StatusResponse> Save([FromBody] SetTimeRecord model)
        {
            try 
            { 
                // The caller's id from the user claims is passed so the manager can attribute the
                // change.
                _tHrSetTimeRecordsManager.Save(model, User.Id());
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (System.Exception ex)
            {
                // The logged message is cut to 1000 characters when longer, and the entry carries
                // the caller's domain and username along with a failed status.
                _logger.LogError(new LogModelOut
                {
                    Action = "SetTimeReordsController.Save",
                    Area = (int)AreaType.WEBSITE,
                    Domain = User.Domain(),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message.Length > 1000 ? ex.Message.Substring(0, 1000) : ex.Message,
                    Status = (int)LogStatusType.Failed,
                    UserName = User.Username()
                });
            }
            // Only reached after an exception has been logged; a successful save returns inside
            // the try block.
            return StatusResponse.NotOk();
        }
    }
}
