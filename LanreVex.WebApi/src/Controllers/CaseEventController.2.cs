/*
 * Serves authorized HTTP endpoints under api/CaseEvent that list, read, create, update, delete and
 * close case calendar events. Each event is stored as a TPACalendar row, keyed by a calendar QId,
 * plus a TTmCalendar row that points to it. Link rows for participants, a task item and a document
 * hang off the same QId, along with a time record kept by the chronos manager. The write actions
 * stage changes through several managers and commit them with IUnitOfWork.Save. Only after that do
 * create, update and delete mail an iCalendar attachment to the organizer, when an address is
 * found. Exceptions are caught and returned as a failure response body rather than an HTTP error
 * status.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Globalization;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class CaseEventController : ControllerBase
    {
        /// <summary>
        /// Every dependency arrives through constructor injection and is only read afterwards.
        /// Writes made through the managers are not committed until _unitOfWork.Save is called.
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
        private readonly ILogger<CaseEventController> _logger;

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
            ILogger<CaseEventController> logger)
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
        }

        /// <summary>
        /// Hands the query to the case event service. On any exception, the message is logged and
        /// an empty LegalEvents is returned, so the caller cannot tell a failure from an empty
        /// list.
        /// </summary>
        [HttpGet]
        [Route("GetEventsList")]
        public LegalEvents? GetEventsList([FromQuery] EventListRequest request)
        {
            try
            {
                return _caseEventService.GetEventsList(request);
            }
            catch (Exception ex)
            {
                LogError("CaseEvent.GetEventsList", ex.Message);
                return new LegalEvents();
            }
        }

        /// <summary>
        /// Loads the event by id and takes the first match, returning null when there is none. The
        /// mapped result is then enriched from several managers, with one lookup per piece of data.
        /// </summary>
        [HttpGet]
        [Route("GetEventById/{eventId}")]
        public EventItem? GetEventById(int eventId)
        {
            var allEvents = _tTmCalendarManager.GetEventById(eventId);
            var firstEvent = allEvents.FirstOrDefault();
            if (firstEvent == null)
                return null;

            var response = _mapper.Map<EventItem>(firstEvent);

            if (response != null)
            {
                // Fills the organizer name only when the mapper left it empty. An unknown contact
                // falls back to a placeholder: organizer 42 with no contact becomes "User 42".
                if (response.OrganizerId > 0 && string.IsNullOrEmpty(response.Organizer))
                {
                    var organizer = _subjectContactManager.GetByUserId(response.OrganizerId);
                    response.Organizer = organizer?.AcTitle ?? $"User {response.OrganizerId}";
                }

                // The status, participant, task, document and time enrichment below runs only for
                // events tied to a positive calendar QId.
                if (response.CalendarQId > 0)
                {
                    if (firstEvent?.TPACalendar != null)
                    {
                        response.Status = firstEvent.TPACalendar.AnStatus;
                        response.StatusCode = firstEvent.TPACalendar.AcStatus;
                        // An event counts as finished when AnStatus is 2 or AcStatus is "F". A
                        // null AnStatus is treated as 0, so in that case only the "F" test can
                        // mark the event finished.
                        response.IsFinished = (firstEvent.TPACalendar.AnStatus ?? 0) == 2 ||
                                              firstEvent.TPACalendar.AcStatus == "F";
                    }

                    // ParticipantIds is always set, even to an empty list. Names are resolved only
                    // when at least one id exists.
                    var participantIds = _tpaLinkCalendarUserManager.GetParticipantIds(response.CalendarQId).ToList();
                    response.ParticipantIds = participantIds;

                    if (participantIds.Any())
                    {
                        // Makes one contact lookup per participant, so five participants cost five
                        // calls. Each unknown id gets a "User {id}" placeholder.
                        var participantNames = participantIds.Select(id =>
                        {
                            var subject = _subjectContactManager.GetByUserId(id);
                            return subject?.AcTitle ?? $"User {id}";
                        }).ToList();
                        response.Participants = participantNames;
                    }

                    // The batch lookup is called with a single QId. Its result is a dictionary
                    // keyed by QId, so a calendar with no task link simply has no entry.
                    var linkedItems = _calendarLinkManager.GetLinkedItemsForCalendars(new[] { response.CalendarQId });
                    if (linkedItems.TryGetValue(response.CalendarQId, out var linkInfo))
                    {
                        response.TaskItemIdent = linkInfo.ItemIdent;
                        response.TaskItemName = linkInfo.ItemName;
                    }

                    // Only the first document link is used, even if several exist for this
                    // calendar.
                    var docLink = _tpaLinkCalendarDocumentsManager.GetByCalendarQId(response.CalendarQId).FirstOrDefault();
                    if (docLink != null)
                    {
                        response.DocumentQid = docLink.AnDocumentsQid;

                        // Used time is read only when a document link exists. It is parsed with
                        // the invariant culture, so "1.5" gives 1.5 whatever the server culture. A
                        // missing, empty or unparsable value leaves UsedTime unset.
                        var chronosRecord = _theChronosManager.GetByCalendarQId(response.CalendarQId);
                        if (chronosRecord != null && !string.IsNullOrEmpty(chronosRecord.AcTime) &&
                            decimal.TryParse(chronosRecord.AcTime, System.Globalization.NumberStyles.Any,
                                System.Globalization.CultureInfo.InvariantCulture, out var usedTime))
                        {
                            response.UsedTime = usedTime;
                        }
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// The projection is lazy: the manager's templates are only enumerated when the response is
        /// serialized.
        /// </summary>
        [HttpGet]
        [Route("GetTaskTemplates")]
        public IEnumerable<TaskTemplate> GetTaskTemplates()
        {
            var templates = _taskTemplateManager.GetTaskTemplates();
            // ColorHex writes AnColor as uppercase hex padded to at least six digits, so 255
            // becomes "#0000FF". A null color gives a null ColorHex.
            return templates.Select(t => new TaskTemplate()
            {
                QId = t.AnQId,
                Code = t.AcId,
                Name = t.AcName,
                Color = t.AnColor,
                ColorHex = t.AnColor.HasValue ? $"#{t.AnColor.Value:X6}" : null
            });
        }

        /// <summary>
        /// Adds the TPACalendar record first, because its QId is needed by every later step. Then
        /// it creates the TTmCalendar row, the participant links and the optional task and document
        /// links. All of this is committed with one Save, and the invitation is mailed afterwards.
        /// </summary>
        [HttpPost]
        [Route("CreateEvent")]
        public async Task<EventItemResponse> CreateEvent(EventItem item)
        {
            try
            {
                // When the client sends no template code, "020" is used. UpdateEvent uses the same
                // fallback.
                string templateCode = !string.IsNullOrEmpty(item.TaskTemplateCode) ? item.TaskTemplateCode : "020";
                var addedCalendar = new TPACalendar()
                {
                    AdDate = item.Start,
                    AdDateStart = item.Start,
                    AdDateEnd = item.End,
                    AcNote = item.Description,
                    AcTitle = item.Text,
                    AnUserIns = item.OrganizerId
                };

                var tpaCalendarQId = _tTmCalendarManager.AddCaseEventRecord(addedCalendar, templateCode, item.Warning!, item.WarningBefore);

                // A returned QId of 0 means the calendar record was not added. In that case
                // nothing else is written and both flags come back false.
                if (tpaCalendarQId != 0)
                {
                    var addedItem = _mapper.Map<TTmCalendar>(item);
                    // The user from the request claims is recorded as the creator, separately from
                    // item.OrganizerId.
                    var tmCalendar = _tTmCalendarManager.Create(addedItem, tpaCalendarQId, UserClaimsHelper.Id(User));

                    _tpaLinkCalendarUserManager.AddLinks(tpaCalendarQId, item.ParticipantIds!);

                    // The task link is made only when the ident resolves to a positive set item
                    // QId. An unknown ident is skipped without an error.
                    if (!string.IsNullOrEmpty(item.TaskItemIdent))
                    {
                        var setItemQId = _setItemManager.GetItemQIdByIdent(item.TaskItemIdent);
                        if (setItemQId > 0)
                        {
                            _calendarLinkManager.LinkCalendarToItem(tpaCalendarQId, setItemQId, UserClaimsHelper.Id(User));
                        }
                    }

                    // Only a positive document id creates a link. Null and zero are both ignored.
                    if (item.DocumentQid is not null)
                    {
                        if (item.DocumentQid.Value > 0)
                        {
                            _tpaLinkCalendarDocumentsManager.LinkCalendarToDocument(tpaCalendarQId, item.DocumentQid.Value, UserClaimsHelper.Id(User));
                        }
                    }

                    // Everything staged above is committed by this single Save, before any mail is
                    // attempted.
                    _unitOfWork.Save();

                    // The recipient is the organizer's person record, not the subject contact used
                    // in GetEventById. Without an address, no mail is sent and IsEmailSent is
                    // false.
                    var organizer = _vhrPrsnManager.GetByUserId(item.OrganizerId);
                    if (!string.IsNullOrEmpty(organizer?.AcEmail))
                    {
                        // The third argument is true here and false in UpdateEvent. IsEmailSent
                        // reports the status returned by the mail service.
                        var icsContent = _calendarService.CreateOrUpdateCalendarEvent(item, tmCalendar, true);
                        var subject = "Event Invitation";
                        var body = "Please find the attached event invitation.";
                        var emailResponse = await _emailService.SendEmailWithICalendarAsync(organizer.AcEmail, subject, body, icsContent);

                        return new EventItemResponse() { IsEventCreated = true, IsEmailSent = emailResponse.Status };
                    }
                    return new EventItemResponse() { IsEventCreated = true, IsEmailSent = false };
                }

                return new EventItemResponse() { IsEventCreated = false, IsEmailSent = false };
            }
            catch (Exception)
            {
                // Any exception yields both flags false and is not logged.
                return new EventItemResponse() { IsEventCreated = false, IsEmailSent = false };
            }
        }

        /// <summary>
        /// Locates the stored event by item.Id. An unknown id returns both flags false and changes
        /// nothing.
        /// </summary>
        [HttpPost]
        [Route("UpdateEvent")]
        public async Task<EventItemResponse> UpdateEvent(EventItem item)
        {
            try
            {
                var eventRecord = _tTmCalendarManager.GetEventById(item.Id).FirstOrDefault();

                if (eventRecord != null)
                {
                    string templateCode = !string.IsNullOrEmpty(item.TaskTemplateCode) ? item.TaskTemplateCode : "020";
                    // The stored status and finished flag are read from the existing TPACalendar
                    // and passed in with the new values. When no TPACalendar is loaded, 0 and "F"
                    // are used instead.
                    int currentStatus = eventRecord.TPACalendar?.AnStatus ?? 0;
                    string currentFinished = eventRecord.TPACalendar?.AcFinished ?? "F";
                    var id = _tTmCalendarManager.UpdateCaseEventRecord(
                        new TPACalendar()
                        {
                            AnQId = eventRecord.AnCalendarQid,
                            AdDate = item.Start,
                            AdDateStart = item.Start,
                            AdDateEnd = item.End,
                            AcNote = item.Description,
                            AcTitle = item.Text,
                            AnUserChg = item.OrganizerId
                        }, templateCode, item.Warning!, item.WarningBefore, currentStatus, currentFinished);

                    // The TTmCalendar row returned here supplies AcName for the update mail body.
                    var tmCalendar = _tTmCalendarManager.Update(eventRecord, item, UserClaimsHelper.Id(User));

                    _tpaLinkCalendarUserManager.UpdateLinks(eventRecord.AnCalendarQid, item.ParticipantIds!);

                    // The task link is replaced by unlinking and then linking again. A blank ident
                    // removes the link. An ident that does not resolve leaves the existing link in
                    // place. Document links are not changed by this action.
                    if (!string.IsNullOrEmpty(item.TaskItemIdent))
                    {
                        var setItemQId = _setItemManager.GetItemQIdByIdent(item.TaskItemIdent);
                        if (setItemQId > 0)
                        {
                            _calendarLinkManager.UnlinkCalendarFromItem(eventRecord.AnCalendarQid);
                            _calendarLinkManager.LinkCalendarToItem(eventRecord.AnCalendarQid, setItemQId, UserClaimsHelper.Id(User));
                        }
                    }
                    else
                    {
                        _calendarLinkManager.UnlinkCalendarFromItem(eventRecord.AnCalendarQid);
                    }

                    // Commits the record, participant and task link changes together, before any
                    // mail.
                    _unitOfWork.Save();

                    var organizer = _vhrPrsnManager.GetByUserId(item.OrganizerId);
                    if (!string.IsNullOrEmpty(organizer?.AcEmail))
                    {
                        var subject = "Event Update";
                        var body = $"The event {tmCalendar.AcName} has been updated.";
                        var icsContent = _calendarService.CreateOrUpdateCalendarEvent(item, tmCalendar, false);
                        var emailResponse = await _emailService.SendEmailWithICalendarAsync(organizer.AcEmail, subject, body, icsContent);

                        return new EventItemResponse() { IsEventCreated = true, IsEmailSent = emailResponse.Status };
                    }

                    return new EventItemResponse() { IsEventCreated = true, IsEmailSent = false };
                }

                return new EventItemResponse() { IsEventCreated = false, IsEmailSent = false };
            }
            catch (Exception)
            {
                return new EventItemResponse() { IsEventCreated = false, IsEmailSent = false };
            }
        }

        /// <summary>
        /// The route only matches an integer QId. An unknown QId returns both flags false without
        /// deleting anything.
        /// </summary>
        [HttpDelete]
        [Route("DeleteEvent/{calendarQId:int}")]
        public async Task<EventItemResponse> DeleteEvent(int calendarQId)
        {
            try
            {
                EventItemResponse response = new() { IsEmailSent = false, IsEventDeleted = false };

                var calendar = _tPACalendarManager.GetByQId(calendarQId).AsNoTracking().FirstOrDefault();

                if (calendar != null)
                {
                    // The event row is read before the deletes, because it is needed afterwards
                    // for the cancellation mail. AsNoTracking keeps it detached from the deletes
                    // that follow.
                    var existingEvent = _tTmCalendarManager.GetEventByCalendarQId(calendarQId).AsNoTracking().FirstOrDefault();

                    // Participant, task, document, time and TTmCalendar rows are removed and saved
                    // first. The TPACalendar row itself is then deleted and saved in a second Save
                    // call.
                    _tpaLinkCalendarUserManager.DeleteLinks(calendarQId);
                    _calendarLinkManager.UnlinkCalendarFromItem(calendarQId);
                    _tpaLinkCalendarDocumentsManager.DeleteByCalendarQId(calendarQId);
                    _theChronosManager.Delete(calendarQId);
                    _tTmCalendarManager.DeleteByCalendarQId(calendarQId);
                    _unitOfWork.Save();
                    _tPACalendarManager.Delete(calendarQId);
                    _unitOfWork.Save();

                    response.IsEventDeleted = true;

                    if (existingEvent != null)
                    {
                        // The cancellation goes to the person stored as the event's AnUserId. No
                        // mail is sent when the event row or the address is missing.
                        var organizer = _vhrPrsnManager.GetByUserId(existingEvent.AnUserId);
                        if (!string.IsNullOrEmpty(organizer?.AcEmail))
                        {
                            var icsContent = _calendarService.CancelCalendarEvent(existingEvent);
                            var subject = "Event cancellation";
                            var body = $"The event {existingEvent.AcName} has been canceled.";
                            var emailResponse = await _emailService.SendEmailWithICalendarAsync(organizer.AcEmail, subject, body, icsContent);
                            response.IsEmailSent = emailResponse.Status;
                        }
                    }

                    return response;
                }

                return response;
            }
            catch (Exception)
            {
                return new EventItemResponse() { IsEventDeleted = false, IsEmailSent = false };
            }
        }

        /// <summary>
        /// Validates the request, records the used time through the chronos manager and marks the
        /// calendar finished, then commits once. No mail is sent. Success is reported through
        /// IsEventCreated.
        /// </summary>
        [HttpPost]
        [Route("CloseEvent")]
        public async Task<EventItemResponse> CloseEvent([FromBody] FinishEventRequest request)
        {
            var failureResponse = new EventItemResponse()
            {
                IsEventCreated = false,
                IsEmailSent = false
            };

            try
            {
                var (isValid, tmCalendar) = ValidateCloseEventRequest(request);
                if (!isValid)
                {
                    return failureResponse;
                }

                // The department comes from the event owner's subject contact and is empty when no
                // contact is found.
                var department = _subjectContactManager.GetByUserId(tmCalendar?.AnUserId ?? 0)?.AcDept ?? string.Empty;

                // Must run before CreateClosedEvent, because it supplies the task name passed to
                // that call. Its link row is committed by the same Save.
                var taskItemIdent = await ResolveAndLinkTaskItem(request, UserClaimsHelper.Id(User));

                // A successful validation guarantees tmCalendar is not null here. A missing cost
                // driver is sent as an empty string.
                _theChronosManager.CreateClosedEvent(
                    tmCalendar!.AcCostDrv ?? string.Empty,
                    taskItemIdent,
                    request.CalendarQId,
                    request.UsedTime,
                    department,
                    tmCalendar.AnUserId,
                    UserClaimsHelper.Id(User));

                // The status change is awaited before Save, so it is committed together with the
                // chronos record and the task link.
                await _tTmCalendarManager.UpdateCalendarStatusToFinishedAsync(request.CalendarQId);

                _unitOfWork.Save();

                return new EventItemResponse()
                {
                    IsEventCreated = true,
                    IsEmailSent = false
                };
            }
            catch (Exception ex)
            {
                LogError("CaseEvent.CloseEvent", ex.Message);
                return failureResponse;
            }
        }

        /// <summary>
        /// Returns an empty string when no ident is given. Otherwise it looks the item up and links
        /// it only for a positive QId. It returns the item's name, falling back to the raw ident:
        /// an unknown ident "X" gives "X" and creates no link.
        /// </summary>
        private async Task<string> ResolveAndLinkTaskItem(FinishEventRequest request, int userId)
        {
            if (string.IsNullOrEmpty(request.TaskItemIdent))
                return string.Empty;

            var taskItem = await _setItemManager.GetSetItemByIdentAsync(request.TaskItemIdent);
            var setItemQId = taskItem?.AnQid ?? 0;

            if (setItemQId > 0)
            {
                _calendarLinkManager.LinkCalendarToItem(request.CalendarQId, setItemQId, userId);
            }

            return taskItem?.AcName ?? request.TaskItemIdent;
        }


        /// <summary>
        /// Rejects zero or negative used time before touching the database. It then requires an
        /// event for the calendar QId, which is returned untracked alongside the flag.
        /// </summary>
        private (bool Valid, TTmCalendar? Calendar) ValidateCloseEventRequest(FinishEventRequest request)
        {
            if (request.UsedTime <= 0)
            {
                return (false, null);
            }

            var calendar = _tTmCalendarManager
                .GetEventByCalendarQId(request.CalendarQId)
                .AsNoTracking()
                .FirstOrDefault();

            if (calendar == null)
            {
                return (false, null);
            }

            return (true, calendar);
        }

        /// <summary>
        /// Logs through the injected logger with the Api area, the Error level and a Failed status.
        /// The domain and user name are taken from the current request's claims. No caller here
        /// passes the optional request text.
        /// </summary>
        private void LogError(string action, string message, string? request = null)
        {
            _logger.LogError(new LogModelOut
            {
                Action = action,
                Area = (int)LogAreaEnums.Api,
                Domain = UserClaimsHelper.Domain(User),
                LogLevel = (int)LogLevelEnums.Error,
                Message = message,
                Request = request,
                Status = ResponseStatusEnum.Failed,
                UserName = UserClaimsHelper.Username(User)
            });
        }
    }
}
