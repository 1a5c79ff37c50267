/*
 * Serves the calendar list, creates, updates and deletes calendars, and supplies name, department
 * and code lookups for editing them. Writes go through the calendar manager, then commit on the
 * shared unit of work. A saved calendar is read back by its key so the client receives the stored
 * version. Exceptions from writes are logged through a common helper, which truncates the message,
 * and then reported as a failure.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/v1/set-calendar")]
    public class SetCalendarController : PantheonController
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly ITPaSetCalendarManager _setCalendarManager;
        private readonly IDepartmentManager _departmentManager;
        private readonly ITHeHourWorkMManager _tHeHourWorkMManager;
        /// <summary>
        /// Because the logger is typed with AuthenticationController, entries from this controller
        /// are written under that logger category.
        /// </summary>
        private readonly ILogger<AuthenticationController> _logger;

        public SetCalendarController(IUnitOfWork unitOfWork, ITPaSetCalendarManager setCalendarManager,
            IDepartmentManager departmentManager, ITHeHourWorkMManager tHeHourWorkMManager, ILogger<AuthenticationController> logger)
        {
            _unitOfWork = unitOfWork;
            _setCalendarManager = setCalendarManager;
            _departmentManager = departmentManager;
            _tHeHourWorkMManager = tHeHourWorkMManager;
            _logger = logger;
        }

        [HttpGet]
        public ActionResult<IEnumerable<SetWorkHourItem>> GetCalendars()
        {
            var result = _setCalendarManager.GetCalendars();
            return Ok(result);
        }

        [HttpDelete("{anQid}")]
        public ActionResult<StatusResponse> Delete(int anQid)
        {
            try
            {
                // The manager's return value is ignored, so the request reports success whenever
                // neither this call nor the commit throws.
                _setCalendarManager.Delete(anQid);
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (Exception ex)
            {
                LogError("SetCalendarController.Delete", ex.Message);
            }
            return StatusResponse.NotOk();
        }

        [HttpPost]
        public ActionResult<SetWorkHourItem> Save([FromBody] SetWorkHourItem model)
        {
            try
            {
                // A null result from the manager means nothing to store. The method returns null
                // without committing or reading a calendar back.
                var hour = _setCalendarManager.Save(model, User.Id());
                if (hour == null)
                {
                    return null;
                }

                _unitOfWork.Save();
                // The calendar is reloaded after the commit using the saved record's AnQid, so the
                // response shows what was persisted rather than the posted model.
                var result = _setCalendarManager.GetCalendar(hour.AnQid);
                return result;
            }
            catch (Exception ex)
            {
                LogError("SetCalendarController.Save", ex.Message);
            }
            // On an exception the caller gets a server error status rather than a calendar.
            return StatusCode(500);
        }

        [HttpGet("names")]
        public ActionResult<StatusResponse> GetNames()
        {
            var existNames = _setCalendarManager.GetNames();
            // The names are carried in the Message field of a success response, not in a typed
            // list.
            return new StatusResponse { Status = true, Message = existNames };
        }

        [HttpGet("depts")]
        public IEnumerable<LookupItemResponse> GetDepartments(string searchTerm)
        {
            var departments = _departmentManager.GetQidLookups(searchTerm);
            return departments.ToList();
        }

        [HttpGet("codes")]
        public IEnumerable<LookupItemResponse> GetCodes(string searchTerm)
        {
            var codes = _tHeHourWorkMManager.GetCodes(searchTerm);
            return codes.ToList();
        }

        /// <summary>
        /// Builds a failed-status error entry tagged with the action name and the caller's domain
        /// and username. Messages longer than 1000 characters are cut to the first 1000; a
        /// 1500-character message keeps characters 0 to 999.
        /// </summary>
        private void LogError(string action, string message)
        {
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = (int)AreaType.WEBSITE,
                Domain = User.Domain(),
                LogLevel = (int)LogLevel.Error,
                Message = message.Length > 1000 ? message.Substring(0, 1000) : message,
                Status = (int)LogStatusType.Failed,
                UserName = User.Username()
            });
        }
    }
}
