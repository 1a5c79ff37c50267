/*
 * Exposes authenticated HTTP endpoints for reading, creating, updating, deleting and closing case
 * calendar events. Each event spans several stores reached through managers: a TPACalendar record,
 * a TTmCalendar record keyed by its calendar qid, participant links, an optional task item link,
 * an optional document link and a THeChronos record that holds used time once the event is closed.
 * Writes go through these managers and are committed with IUnitOfWork.Save. After a create, update
 * or delete, an iCalendar email may be sent to one person. Most failures are caught and turned
 * into an EventItemResponse with false flags rather than an error status.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Every action needs an authenticated user; most actions also check read permission on
    /// "HRKOLEDARPOD" through the user auth service before doing any work.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class CaseEventController : ControllerBase
    {
        /// <summary>
        /// Dependencies injected once per controller instance; the managers each wrap one part of
        /// an event's stored data, and _unitOfWork commits what they have staged.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        private readonly IICalendarService _calendarService;
        private readonly IICalendarEmailService _emailService;
        private readonly IvhrPrsnManager _vhrPrsnManager;
        private readonly ITTmCalendarManager _tTmCalendarManager;
        private readonly ITPACalendarManager _tPACalendarManager;
        private readonly ITHeChronosManager _theChronosManager;
        private readonly ISubjectContactManager _subjectContactManager;
        private readonly ITPaLinkCalendarUserManager _tpaLinkCalendarUserManager;
        private readonly ICalendarLinkManager _calendarLinkManager;
        private readonly ISetItemManager _setItemManager;
        private readonly ITaskTemplateManager _taskTemplateManager;
        private readonly ITPaLinkCalendarDocumentsManager _tpaLinkCalendarDocumentsManager;
        private readonly ICaseEventService _caseEventService;
        private readonly Microsoft.Extensions.Logging.ILogger<CaseEventController> _logger;
        private readonly IUserAuthV2Service _userAuthService;

        /// <summary>
        /// Takes all collaborators from dependency injection and only stores them; no other setup
        /// happens here.
        /// </summary>
        public CaseEventController(
            IUnitOfWork unitOfWork,
            IMapper mapper,
            IICalendarService calendarService,
            IICalendarEmailService emailService,
            IvhrPrsnManager vhrPrsnManager,
            ITTmCalendarManager tTmCalendarManager,
            ITPACalendarManager tPACalendarManager,
            ITHeChronosManager theChronosManager,
            ISubjectContactManager subjectContactManager,
            ITPaLinkCalendarUserManager tpaLinkCalendarUserManager,
            ICalendarLinkManager calendarLinkManager,
            ISetItemManager setItemManager,
            ITaskTemplateManager taskTemplateManager,
            ITPaLinkCalendarDocumentsManager tpaLinkCalendarDocumentsManager,
            ICaseEventService caseEventService,
            Microsoft.Extensions.Logging.ILogger<CaseEventController> logger,
            IUserAuthV2Service userAuthService)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
            _calendarService = calendarService;
            _emailService = emailService;
            _vhrPrsnManager = vhrPrsnManager;
            _tTmCalendarManager = tTmCalendarManager;
            _tPACalendarManager = tPACalendarManager;
            _theChronosManager = theChronosManager;
            _subjectContactManager = subjectContactManager;
            _tpaLinkCalendarUserManager = tpaLinkCalendarUserManager;
            _calendarLinkManager = calendarLinkManager;
            _setItemManager = setItemManager;
            _taskTemplateManager = taskTemplateManager;
            _tpaLinkCalendarDocumentsManager = tpaLinkCalendarDocumentsManager;
            _caseEventService = caseEventService;
            _logger = logger;
            _userAuthService = userAuthService;
        }

        /// <summary>
        /// Returns 403 via Forbid when read permission is missing. On any exception it logs the
        /// message and returns an empty LegalEvents with a success status, so callers see the same
        /// shape as an empty result.
        /// </summary>
        [HttpGet]
        [Route("GetEventsList")]
        public ActionResult<LegalEvents> GetEventsList([FromQuery] EventListRequest request)
        {
            if (!_userAuthService.CanRead("HRKOLEDARPOD"))
            {
                return Forbid();
            }
            try
            {
                var result = _caseEventService.GetEventsList(request);
                return result;
            }
            catch (Exception ex)
            {
                LogError("CaseEvent.GetEventsList", ex.Message);
                return new LegalEvents();
            }
        }

        /// <summary>
        /// Builds an EventItem from the TTmCalendar row and fills in organizer, status,
        /// participants, task item, document and used time. Without permission or when no row
        /// matches, it returns null, which the client receives as an empty response rather than 403
        /// or 404.
        /// </summary>
        [HttpGet]
        [Route("GetEventById/{eventId}")]
        public EventItem GetEventById(int eventId)
        {
            if (!_userAuthService.CanRead("HRKOLEDARPOD"))
                return null;

            // The manager returns a sequence; only the first match is used.
            var ev = _tTmCalendarManager.GetEventById(eventId).FirstOrDefault();
            if (ev == null)
                return null;

            var calendarEvent = _mapper.Map<EventItem>(ev);

            // The enrichment steps below are skipped entirely when the mapping yields null.
            if (calendarEvent != null)
            {
                // Resolve organizer name if missing
                if (calendarEvent.OrganizerId > 0 && string.IsNullOrEmpty(calendarEvent.Organizer))
                {
                    var organizer = _subjectContactManager.GetByUserId(calendarEvent.OrganizerId);
                    // Falls back to a placeholder name, so OrganizerId 42 with no contact gives
                    // "User 42".
                    calendarEvent.Organizer = organizer?.AcTitle ?? $"User {calendarEvent.OrganizerId}";
                }

                // Get participants and task item for the calendar
                if (calendarEvent.CalendarQId > 0)
                {
                    // Status fields come from the related TPACalendar only when it is loaded. An
                    // event counts as finished when AnStatus is 2 or AcStatus is "F"; for example,
                    // AnStatus null with AcStatus "F" still gives IsFinished true.
                    if (ev.TPACalendar != null)
                    {
                        calendarEvent.Status = ev.TPACalendar.AnStatus;
                        calendarEvent.StatusCode = ev.TPACalendar.AcStatus;
                        calendarEvent.IsFinished = ev.TPACalendar.AnStatus.GetValueOrDefault() == 2 || ev.TPACalendar.AcStatus == "F";
                    }

                    // Get participant IDs from the calendar user link
                    var participantIds = _tpaLinkCalendarUserManager.GetParticipantIds(calendarEvent.CalendarQId).ToList();
                    calendarEvent.ParticipantIds = participantIds;

                    if (participantIds.Any())
                    {
                        // One contact lookup per participant. An ID with no contact becomes "User
                        // {id}", so the names list keeps the same length and order as
                        // ParticipantIds.
                        var participants = participantIds
                            .Select(id => _subjectContactManager.GetByUserId(id)?.AcTitle ?? $"User {id}")
                            .ToList();
                        calendarEvent.Participants = participants;
                    }

                    // Get linked task item for the calendar
                    var linkedItems = _calendarLinkManager.GetLinkedItemsForCalendars(new[] { calendarEvent.CalendarQId });
                    if (linkedItems.TryGetValue(calendarEvent.CalendarQId, out var linkedItem))
                    {
                        calendarEvent.TaskItemIdent = linkedItem.ItemIdent;
                        calendarEvent.TaskItemName = linkedItem.ItemName;
                    }

                    // Get linked document for the event
                    var linkedDocument = _tpaLinkCalendarDocumentsManager.GetByCalendarQId(calendarEvent.CalendarQId).FirstOrDefault();
                    if (linkedDocument != null)
                    {
                        calendarEvent.DocumentQid = linkedDocument.AnDocumentsQid;

                        // Get used time from the closed event record
                        var chronos = _theChronosManager.GetByCalendarQId(calendarEvent.CalendarQId);
                        if (chronos != null && !string.IsNullOrEmpty(chronos.AcTime))
                        {
                            // The helper returns null for text it cannot parse, in which case
                            // UsedTime is left unchanged rather than reset.
                            var usedTime = AcTimeFormatHelper.TryParseAcTimeToDecimalHours(chronos.AcTime);
                            if (usedTime.HasValue)
                            {
                                calendarEvent.UsedTime = usedTime.Value;
                            }
                        }
                    }
                }
            }

            return calendarEvent;
        }

        /// <summary>
        /// Projects every template into the API contract. It has no permission check beyond
        /// authentication.
        /// </summary>
        [HttpGet]
        [Route("GetTaskTemplates")]
        public IEnumerable<TaskTemplate> GetTaskTemplates()
        {
            var templates = _taskTemplateManager.GetTaskTemplates();

            var refTemplates = templates.Select(t => new TaskTemplate
            {
                QId = t.AnQId,
                Code = t.AcId,
                Name = t.AcName,
                Color = t.AnColor,
                ColorHex = t.AnColor != null ? $"#{t.AnColor:X6}" : null
            });

            // Returns the deferred Select; the projection runs when the response is serialised.
            return refTemplates;
        }

        /// <summary>
        /// Creates the calendar record first, then the TTmCalendar row, participant links, and
        /// optional task and document links, saves, and emails the organizer an invitation. It
        /// performs no permission check beyond authentication.
        /// </summary>
        [HttpPost]
        [Route("CreateEvent")]
        public async Task<EventItemResponse> CreateEvent(EventItem item)
        {
            try
            {
                // Create event in collection (TPACalendar + TTmCalendar + TpaLinkCalendarUser)
                var templateCode = !string.IsNullOrEmpty(item.TaskTemplateCode) ? item.TaskTemplateCode : "020";
                // The calendar record is stamped with the organizer from the request as inserting
                // user. The TTmCalendar row and the links below use the current user's claim id
                // instead.
                var calendarQid = _tTmCalendarManager.AddCaseEventRecord(new TPACalendar
                {
                    AdDate = item.Start,
                    AdDateStart = item.Start,
                    AdDateEnd = item.End,
                    AcNote = item.Description,
                    AcTitle = item.Text,
                    AnUserIns = item.OrganizerId
                }, templateCode, item.Warning, item.WarningBefore);

                // A returned qid of 0 means no calendar record was made, and nothing else is
                // written.
                if (calendarQid != 0)
                {
                    var newEvent = _mapper.Map<TTmCalendar>(item);
                    var et = _tTmCalendarManager.Create(newEvent, calendarQid, UserClaimsHelper.Id(User));

                    // Create participants (TpaLinkCalendarUser)
                    _tpaLinkCalendarUserManager.AddLinks(calendarQid, item.ParticipantIds);

                    // Link task item if specified (THeCalCalendarLink)
                    if (!string.IsNullOrEmpty(item.TaskItemIdent))
                    {
                        // An identifier that resolves to 0 or less is skipped without error, so
                        // the event is created with no task link.
                        var itemQId = _setItemManager.GetItemQIdByIdent(item.TaskItemIdent);
                        if (itemQId > 0)
                        {
                            _calendarLinkManager.LinkCalendarToItem(calendarQid, itemQId, UserClaimsHelper.Id(User));
                        }
                    }

                    // Link document if specified (TpaLinkCalendarDocuments)
                    if (item.DocumentQid.HasValue && item.DocumentQid.Value > 0)
                    {
                        _tpaLinkCalendarDocumentsManager.LinkCalendarToDocument(calendarQid, item.DocumentQid.Value, UserClaimsHelper.Id(User));
                    }

                    // One Save runs after all the create and link calls above. An exception before
                    // this point reaches the catch and returns the failure response.
                    _unitOfWork.Save();

                    // Only the organizer named in the request is emailed; participants get no
                    // invitation from this method.
                    var vu = _vhrPrsnManager.GetByUserId(item.OrganizerId);

                    if (!string.IsNullOrEmpty(vu?.AcEmail))
                    {
                        // The final true flag marks this as a new event to the calendar service,
                        // whereas UpdateEvent passes false.
                        var icalEvent = _calendarService.CreateOrUpdateCalendarEvent(item, et, true);
                        var subject = "Event Invitation";
                        var body = "Please find the attached event invitation.";
                        var emailStatus = await _emailService.SendEmailWithICalendarAsync(vu.AcEmail, subject, body, icalEvent);

                        // IsEmailSent reflects the email service's own status, so the event can be
                        // created while the email reports failure.
                        return new EventItemResponse { IsEventCreated = true, IsEmailSent = emailStatus.Status };
                    }

                    return new EventItemResponse { IsEventCreated = true, IsEmailSent = false };
                }
                return new EventItemResponse { IsEventCreated = false, IsEmailSent = false };
            }
            catch (Exception)
            {
                return new EventItemResponse { IsEventCreated = false, IsEmailSent = false };
            }
        }

        [HttpPost]
        [Route("UpdateEvent")]
        public async Task<EventItemResponse> UpdateEvent(EventItem item)
        {
            // Without read permission the method returns a failure response rather than a 403.
            if (!_userAuthService.CanRead("HRKOLEDARPOD"))
            {
                return new EventItemResponse { IsEventCreated = false, IsEmailSent = false };
            }
            try
            {
                // Looks up by the event's Id; a missing event returns the failure response without
                // writing anything.
                var eventToUpdate = _tTmCalendarManager.GetEventById(item.Id).FirstOrDefault();

                if (eventToUpdate != null)
                {
                    var templateCode = !string.IsNullOrEmpty(item.TaskTemplateCode) ? item.TaskTemplateCode : "020";
                    // The existing status and finished flag are passed through unchanged so the
                    // update does not reset them. When no TPACalendar is loaded, 0 and "F" are
                    // used.
                    var currentStatus = eventToUpdate.TPACalendar?.AnStatus ?? 0;
                    var currentFinished = eventToUpdate.TPACalendar?.AcFinished ?? "F";
                    var response = _tTmCalendarManager.UpdateCaseEventRecord(new TPACalendar
                    {
                        AnQId = eventToUpdate.AnCalendarQid,
                        AdDate = item.Start,
                        AdDateStart = item.Start,
                        AdDateEnd = item.End,
                        AcNote = item.Description,
                        AcTitle = item.Text,
                        AnUserChg = item.OrganizerId
                    }, templateCode, item.Warning, item.WarningBefore, currentStatus, currentFinished);

                    // The updated TTmCalendar is kept for the email body and the iCalendar
                    // content.
                    var et = _tTmCalendarManager.Update(eventToUpdate, item, UserClaimsHelper.Id(User));

                    // Update participants (TpaLinkCalendarUser)
                    _tpaLinkCalendarUserManager.UpdateLinks(eventToUpdate.AnCalendarQid, item.ParticipantIds);

                    // Update linked task item (THeCalCalendarLink)
                    if (!string.IsNullOrEmpty(item.TaskItemIdent))
                    {
                        var itemQId = _setItemManager.GetItemQIdByIdent(item.TaskItemIdent);
                        if (itemQId > 0)
                        {
                            // First unlink any existing item, then link the new one
                            _calendarLinkManager.UnlinkCalendarFromItem(eventToUpdate.AnCalendarQid);
                            _calendarLinkManager.LinkCalendarToItem(eventToUpdate.AnCalendarQid, itemQId, UserClaimsHelper.Id(User));
                        }
                    }
                    else
                    {
                        // No task item specified - unlink existing if any
                        _calendarLinkManager.UnlinkCalendarFromItem(eventToUpdate.AnCalendarQid);
                    }

                    // Commits the calendar, event, participant and task link changes together.
                    _unitOfWork.Save();

                    var vu = _vhrPrsnManager.GetByUserId(item.OrganizerId);

                    if (!string.IsNullOrEmpty(vu?.AcEmail))
                    {
                        var subject = "Event Update";
                        var body = $"The event {et.AcName} has been updated.";
                        // False tells the calendar service this is an update of an existing event.
                        var icalEvent = _calendarService.CreateOrUpdateCalendarEvent(item, et, false);
                        var emailStatus = await _emailService.SendEmailWithICalendarAsync(vu.AcEmail, subject, body, icalEvent);

                        // IsEventCreated is reused to signal a successful update.
                        return new EventItemResponse { IsEventCreated = true, IsEmailSent = emailStatus.Status };
                    }

                    return new EventItemResponse { IsEventCreated = true, IsEmailSent = false };
                }
                return new EventItemResponse { IsEventCreated = false, IsEmailSent = false };
            }
            catch (Exception)
            {
                return new EventItemResponse { IsEventCreated = false, IsEmailSent = false };
            }
        }

        /// <summary>
        /// Removes an event and all data linked to it, then emails a cancellation to the event's
        /// user. The route only matches an integer calendar qid.
        /// </summary>
        [HttpDelete]
        [Route("DeleteEvent/{calendarQId:int}")]
        public async Task<EventItemResponse> DeleteEvent(int calendarQId)
        {
            if (!_userAuthService.CanRead("HRKOLEDARPOD"))
            {
                return new EventItemResponse { IsEventDeleted = false, IsEmailSent = false };
            }
            try
            {
                // Starts with both flags false; a calendar qid with no record returns this
                // unchanged.
                var response = new EventItemResponse { IsEmailSent = false, IsEventDeleted = false };
                // Read without tracking, so the later delete by qid works on its own and is not
                // tied to this loaded instance.
                var calendarEvent = _tPACalendarManager.GetByQId(calendarQId).AsNoTracking().FirstOrDefault();

                if (calendarEvent != null)
                {
                    // The event row is loaded before anything is deleted so its name and user are
                    // still available for the cancellation email.
                    var eventToDelete = _tTmCalendarManager.GetEventByCalendarQId(calendarQId).AsNoTracking().FirstOrDefault();

                    // Delete participants (TpaLinkCalendarUser)
                    _tpaLinkCalendarUserManager.DeleteLinks(calendarQId);

                    // Unlink task item (THeCalCalendarLink)
                    _calendarLinkManager.UnlinkCalendarFromItem(calendarQId);

                    // Unlink documents (TpaLinkCalendarDocuments)
                    _tpaLinkCalendarDocumentsManager.DeleteByCalendarQId(calendarQId);

                    // Delete THeChronos
                    _theChronosManager.Delete(calendarQId);

                    // Delete TTmCalendar
                    _tTmCalendarManager.DeleteByCalendarQId(calendarQId);

                    // This first Save commits the dependent deletions before the TPACalendar
                    // record itself is removed and saved in a second step.
                    _unitOfWork.Save();

                    // Delete TPACalendar
                    _tPACalendarManager.Delete(calendarQId);
                    _unitOfWork.Save();

                    // The deletion is reported once both saves succeed, before the email is
                    // attempted.
                    response.IsEventDeleted = true;

                    if (eventToDelete != null)
                    {
                        // The cancellation goes to the event row's own user, not to an organizer
                        // from a request. If no event row existed, no email is sent.
                        var vu = _vhrPrsnManager.GetByUserId(eventToDelete.AnUserId);

                        if (!string.IsNullOrEmpty(vu?.AcEmail))
                        {
                            // The cancellation iCalendar is built from the already-deleted event's
                            // loaded data.
                            var calendarId = _calendarService.CancelCalendarEvent(eventToDelete);
                            var subject = "Event cancellation";
                            var body = $"The event {eventToDelete.AcName} has been canceled.";
                            var emailStatus = await _emailService.SendEmailWithICalendarAsync(vu.AcEmail, subject, body, calendarId);

                            response.IsEmailSent = emailStatus.Status;
                        }
                    }
                }
                return response;
            }
            catch
            {
                return new EventItemResponse { IsEventDeleted = false, IsEmailSent = false };
            }
        }

        /// <summary>
        /// closes event (changes to finished)
        /// </summary>
        [HttpPost]
        [Route("CloseEvent")]
        public async Task<EventItemResponse> CloseEvent([FromBody] FinishEventRequest request)
        {
            var failureResponse = new EventItemResponse { IsEventCreated = false, IsEmailSent = false };

            try
            {
                // Validate request and load TTmCalendar
                var (isValid, tmCalendar) = ValidateCloseEventRequest(request);
                if (!isValid)
                {
                    return failureResponse;
                }

                // The department comes from the event user's contact; with no contact it is an
                // empty string.
                var department = _subjectContactManager.GetByUserId(tmCalendar.AnUserId)?.AcDept ?? string.Empty;

                // Resolve task item name and link it to the calendar if provided
                var taskItemName = await ResolveAndLinkTaskItem(request, UserClaimsHelper.Id(User));

                // Get event date
                var calExist = _tPACalendarManager.GetByQId(request.CalendarQId).AsNoTracking().FirstOrDefault();
                // Uses the calendar's own date; if the TPACalendar record is missing, the current
                // local time is used instead.
                var eventDate = calExist?.AdDate ?? DateTime.Now;

                // Create THeChronos closed event with used time
                _theChronosManager.CreateClosedEvent(
                    tmCalendar.AcCostDrv ?? string.Empty,
                    taskItemName,
                    request.CalendarQId,
                    request.UsedTime,
                    department,
                    tmCalendar.AnUserId,
                    UserClaimsHelper.Id(User),
                    eventDate);

                // Mark calendar as finished
                await _tTmCalendarManager.UpdateCalendarStatusToFinishedAsync(request.CalendarQId);

                // The single Save commits the task link, chronos record and status change
                // together.
                _unitOfWork.Save();

                // IsEventCreated true is used here to mean the close succeeded.
                return new EventItemResponse { IsEventCreated = true, IsEmailSent = false };
            }
            catch (Exception ex)
            {
                LogError("CaseEvent.CloseEvent", ex.Message);
                return failureResponse;
            }
        }

        /// <summary>
        /// Resolves the task item name from the identifier and links it to the calendar.
        /// </summary>
        private async Task<string> ResolveAndLinkTaskItem(FinishEventRequest request, int userId)
        {
            if (string.IsNullOrEmpty(request.TaskItemIdent))
            {
                return string.Empty;
            }

            var taskItem = await _setItemManager.GetSetItemByIdentAsync(request.TaskItemIdent);
            var taskItemQid = taskItem?.AnQid ?? 0;
            if (taskItemQid > 0)
            {
                _calendarLinkManager.LinkCalendarToItem(request.CalendarQId, taskItemQid, userId);
            }

            return taskItem?.AcName ?? request.TaskItemIdent;
        }

        /// <summary>
        /// Validates that the close-event request is well-formed and that the calendar event exists.
        /// </summary>
        private (bool IsValid, TTmCalendar? TmCalendar) ValidateCloseEventRequest(FinishEventRequest request)
        {
            if (request.UsedTime <= 0)
            {
                return (false, null);
            }

            // Loaded without tracking because the row is only read for its user, cost driver and
            // for passing to later steps.
            var tmCalendarNoTracking = _tTmCalendarManager
                .GetEventByCalendarQId(request.CalendarQId)
                .AsNoTracking()
                .FirstOrDefault();
            if (tmCalendarNoTracking == null)
            {
                return (false, null);
            }

            var existingChronos = _theChronosManager.GetByCalendarQId(request.CalendarQId);
            if (existingChronos != null)
            {
                return (false, null);
            }

            return (true, tmCalendarNoTracking);
        }

        /// <summary>
        /// Writes an error-level entry tagged with the integration API area and the current user's
        /// domain and user name. Request is optional; both callers here leave it null.
        /// </summary>
        private void LogError(string action, string message, string? request = null)
        {
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = (int)LogAreaType.IntegrationAPI,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevelType.Error,
                Message = message,
                Request = request,
                Status = (int)LogStatusType.Error,
                UserName = UserClaimsHelper.Username(User),
            });
        }
    }
}
