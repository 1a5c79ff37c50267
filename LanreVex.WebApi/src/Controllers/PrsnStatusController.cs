/*
 * Exposes person statuses to authenticated callers. It returns the full status list from a view,
 * and lets a caller read and replace the status codes of one worker. Reads go through managers and
 * AutoMapper. The update returns false instead of an HTTP error when it fails, and logs the
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class PrsnStatusController : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly IVHrSetPrsnStatusManager _vHrSetPrsnStatusManager;
        private readonly IMapper _mapper;
        private readonly IThrPrsnStatusManager _thrPrsnStatusManager;
        private readonly ILogger<AuthenticationController> _logger;

        public PrsnStatusController(IOptions<AppSettings> appSettings,
                                             IVHrSetPrsnStatusManager vHrSetPrsnStatusManager, 
                                             IMapper mapper, 
                                             IThrPrsnStatusManager thrPrsnStatusManager, ILogger<AuthenticationController> logger)
        {
            _appSettings = appSettings.Value;
            _vHrSetPrsnStatusManager = vHrSetPrsnStatusManager;
            _mapper = mapper;
            _thrPrsnStatusManager = thrPrsnStatusManager;
            _logger = logger;
        }

        [HttpGet]
        public ActionResult<IEnumerable<PaPrsnStatus>> Get()
        {
            var vHrSetPrsnStatuses = _vHrSetPrsnStatusManager.Get();

            // Only a null result from the manager becomes 404; an empty list is still returned
            // with status 200.
            if (vHrSetPrsnStatuses != null)
            {
                return _mapper.Map<List<PaPrsnStatus>>(vHrSetPrsnStatuses);
            }

            return NotFound();
        }

        [HttpGet]
        [Route("GetWorkerStatuses")]
        public ActionResult<IEnumerable<string>> GetWorkerStatuses(string workerId)
        {
            // Only the acStatus value of each of the worker's status rows is returned.
            var workerStatuses = _thrPrsnStatusManager.GetWorkerStatusesById(workerId).Select(x => x.acStatus).ToList();

            if (workerStatuses != null)
            {
                return workerStatuses;
            }

            return NotFound();
        }

        [HttpPost]
        [Route("UpdateWorkerStatuses")]
        public ActionResult<bool> UpdateWorkerStatuses([FromQuery] string workerId, [FromBody] List<string> workerStatuses)
        {
            try
            {
                // workerId comes from the query string and the status list from the request body;
                // the caller's user id is passed along so the manager can record who made the
                // change.
                var result = _thrPrsnStatusManager.UpdateWorkerStatuses(workerId, workerStatuses, UserClaimsHelper.Id(User));

                return result;
            }
            catch (Exception e)
            {
                // The message is cut to its first 1000 characters before logging, and the caller
                // only receives false.
                _logger.LogError(new LogModelOut
                {
                    Action = "PrsnStatusContoller.UpdateWorkerStatuses",
                    Area = 1,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = 4,
                    Message = e.Message.Length > 1000 ? e.Message[..1000] : e.Message,
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User)
                });
                return false;
            }
        }
    }
}
