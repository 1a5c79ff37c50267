/*
 * Exposes authorized HTTP endpoints under api/PerformedTasks that read performed tasks and Chronos
 * items and that update notes, points and solved state. Each action hands its input straight to
 * IPerformedTasksService. Each action also wraps that single service call in a try/catch, which
 * turns any exception into a 500 response and writes a structured entry through LogError. LogError
 * takes the domain and user name from the current User claims. Boolean service results become 200
 * on true and 400 on false.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Authorize covers every action, so unauthenticated requests are refused before any service
    /// call is made.
    /// </summary>
    [Authorize]
    [Route("api/[controller]")]
    public class PerformedTasksController : PantheonController
    {
        private readonly IPerformedTasksService _performedTasksService;
        private readonly ILogger<PerformedTasksController> _logger;

        public PerformedTasksController(IPerformedTasksService performedTasksService, ILogger<PerformedTasksController> logger)
        {
            _performedTasksService = performedTasksService;
            _logger = logger;
        }

        /// <summary>
        /// Получить список выполненных заданий с фильтрацией
        /// </summary>
        [HttpGet]
        public ActionResult<IEnumerable<PerformedTaskItem>> Get([FromQuery] PerformedTasksFilterRequest request)
        {
            try
            {
                // The service result is returned directly and implicitly wrapped in an
                // ActionResult, giving a 200 with the list; the filter object is bound from query
                // string parameters.
                return _performedTasksService.GetPerformedTasks(request);
            }
            catch (Exception ex)
            {
                // The filter is serialized so the log entry shows the exact input that failed,
                // while the client only gets a fixed message and never sees ex.Message.
                LogError("PerformedTasks.Get", ex.Message, JsonConvert.SerializeObject(request));
                return StatusCode(500, "Error retrieving performed tasks");
            }
        }

        /// <summary>
        /// Получить список выполненных заданий по ID
        /// </summary>
        [HttpGet("GetByIds")]
        public ActionResult<IEnumerable<PerformedTaskItem>> GetByIds([FromQuery] string selectedEventInvoiceItems)
        {
            try
            {
                // The raw query string value goes to the service unparsed, so splitting and
                // checking the ids inside it is left to the service.
                return _performedTasksService.GetPerformedTasksByIds(selectedEventInvoiceItems);
            }
            catch (Exception ex)
            {
                // Serializing a plain string only wraps it in JSON quotes, so the log keeps the
                // value as the caller sent it.
                LogError("PerformedTasks.GetByIds", ex.Message, JsonConvert.SerializeObject(selectedEventInvoiceItems));
                return StatusCode(500, "Error retrieving performed tasks by IDs");
            }
        }

        /// <summary>
        /// Сохранить элементы Chronos
        /// </summary>
        [HttpPost("SaveChronosItems")]
        public ActionResult SaveChronosItems([FromBody] List<PerformedTaskChronosItemModel> items)
        {
            try
            {
                var result = _performedTasksService.SaveChronosItems(items);
                // A false result gives a 400 with no body, and success gives an empty 200.
                return result ? Ok() : BadRequest();
            }
            catch (Exception ex)
            {
                LogError("PerformedTasks.SaveChronosItems", ex.Message, JsonConvert.SerializeObject(items));
                return StatusCode(500, "Error saving chronos items");
            }
        }

        /// <summary>
        /// Получить элементы Chronos
        /// </summary>
        [HttpGet("GetChronosItems")]
        public ActionResult<IEnumerable<PerformedTaskChronosItemModel>> GetChronosItems()
        {
            try
            {
                return Ok(_performedTasksService.GetChronosItems());
            }
            catch (Exception ex)
            {
                // No request text is passed because this action takes no input, so the entry's
                // Request stays null.
                LogError("PerformedTasks.GetChronosItems", ex.Message);
                return StatusCode(500, "Error retrieving chronos items");
            }
        }

        /// <summary>
        /// Обновить заметку к выполненному заданию
        /// </summary>
        [HttpPost("UpdateNote")]
        public ActionResult<bool> UpdateNote([FromBody] PerformedTaskNoteUpdateModel model)
        {
            try
            {
                // model is read without a null check, so a missing body throws here and ends in
                // the 500 branch below.
                var result = _performedTasksService.UpdateNote(model.Id, model.Note);
                return result ? Ok(true) : BadRequest(false);
            }
            catch (Exception ex)
            {
                LogError("PerformedTasks.UpdateNote", ex.Message, JsonConvert.SerializeObject(model));
                return StatusCode(500, "Error updating note");
            }
        }

        /// <summary>
        /// Обновить баллы за выполненное задание
        /// </summary>
        [HttpPost("UpdatePoints")]
        public ActionResult<bool> UpdatePoints([FromBody] PerformedTaskPointsUpdateModel model)
        {
            try
            {
                var result = _performedTasksService.UpdatePoints(model.Id, model.Points);
                return result ? Ok(true) : BadRequest(false);
            }
            catch (Exception ex)
            {
                LogError("PerformedTasks.UpdatePoints", ex.Message, JsonConvert.SerializeObject(model));
                return StatusCode(500, "Error updating points");
            }
        }

        /// <summary>
        /// Отметить задание как решённое
        /// </summary>
        [HttpPost("{qId}/solve")]
        public ActionResult<bool> MarkAsSolved(int qId)
        {
            try
            {
                // The acting user id comes from the caller's claims rather than from the route or
                // body, so the service is told who solved the task by the authenticated identity.
                var result = _performedTasksService.MarkAsSolved(qId, UserClaimsHelper.Id(User));
                return result ? Ok(true) : BadRequest(false);
            }
            catch (Exception ex)
            {
                LogError("PerformedTasks.MarkAsSolved", ex.Message, qId.ToString());
                // The 500 body here is false instead of a message string, which matches the
                // ActionResult<bool> return type.
                return StatusCode(500, false);
            }
        }

        /// <summary>
        /// Builds one structured log record per failure; request defaults to null for actions
        /// without input, and the enum values are cast to int for the record's numeric fields.
        /// </summary>
        private void LogError(string action, string message, string? request = null)
        {
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = (int)LogAreaType.API,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevel.Error,
                Message = message,
                Request = request,
                Status = (int)LogStatusType.Error,
                UserName = UserClaimsHelper.Username(User)
            });
        }
    }
}
