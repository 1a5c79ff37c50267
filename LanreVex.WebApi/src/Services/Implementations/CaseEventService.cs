/*
 * Builds the legal-events view for a request. It loads calendar events and document events through
 * the calendar manager, maps them to EventItem contracts and enriches them in place. Status fields
 * come from the calendar status lookup, and used time comes from the first chronos record for each
 * CalendarQId. GetEventsList fixes the order: fetch, fill statuses on both lists, fill used time
 * on document events, then BuildLegalEvents. BuildLegalEvents moves calendar events that have
 * document links into the document list and drops repeated CalendarQIds there.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Services.Implementations
{
    /// <summary>
    /// Service for managing case events and calendar information
    /// </summary>
    /// <remarks>
    /// This service handles:
    /// - Legal events and calendar events
    /// - Event statuses and status codes
    /// - Document events and their processing
    /// - Event time tracking (rendered time)
    /// </remarks>
    public class CaseEventService : ICaseEventService
    {
        private readonly ITTmCalendarManager _tTmCalendarManager;
        private readonly IMapper _mapper;
        private readonly ITPACalendarManager _tPACalendarManager;
        private readonly ITHeChronosManager _theChronosManager;
        private readonly ITPaLinkCalendarDocumentsManager _tpaLinkCalendarDocumentsManager;

        /// <summary>
        /// Initializes a new instance of the CaseEventService class
        /// </summary>
        /// <param name="tTmCalendarManager">Manager for calendar events</param>
        /// <param name="mapper">AutoMapper instance for object mapping</param>
        /// <param name="tPACalendarManager">Manager for calendar status lookups</param>
        /// <param name="theChronosManager">Manager for chronos/time tracking records used to populate event used time</param>
        /// <param name="tpaLinkCalendarDocumentsManager">Manager for checking which calendar events are linked to documents</param>
        public CaseEventService(ITTmCalendarManager tTmCalendarManager, 
            IMapper mapper, 
            ITPACalendarManager tPACalendarManager, 
            ITHeChronosManager theChronosManager,
            ITPaLinkCalendarDocumentsManager tpaLinkCalendarDocumentsManager)
        {
            _tTmCalendarManager = tTmCalendarManager;
            _mapper = mapper;
            _tPACalendarManager = tPACalendarManager;
            _theChronosManager = theChronosManager;
            _tpaLinkCalendarDocumentsManager = tpaLinkCalendarDocumentsManager;
        }

        public LegalEvents GetEventsList(EventListRequest request)
        {
            var (calendarEvents, documentEvents) = FetchAndMapEvents(request);
            // Statuses are filled on both lists before BuildLegalEvents, so calendar events later
            // moved into the document list keep the status they get here.
            PopulateEventStatuses(calendarEvents);
            PopulateEventStatuses(documentEvents);
            // Only document events get used time at this point; calendar events receive it inside
            // BuildLegalEvents, and only when they have a document link.
            PopulateUsedTime(documentEvents);
            return BuildLegalEvents(calendarEvents, documentEvents);
        }

        private (List<EventItem> calendarEvents, List<EventItem> documentEvents) FetchAndMapEvents(EventListRequest request)
        {
            // Both queries take the same request, so the two lists may share CalendarQIds;
            // BuildLegalEvents resolves that overlap.
            var calendarEvents = _mapper.Map<List<EventItem>>(_tTmCalendarManager.GetEvents(request));
            var documentEvents = _mapper.Map<List<EventItem>>(_tTmCalendarManager.GetDocumentEvents(request));
            return (calendarEvents, documentEvents);
        }

        /// <summary>
        /// Populates event status and status code information
        /// </summary>
        /// <param name="events">List of events that need status information</param>
        private void PopulateEventStatuses(List<EventItem> events)
        {
            // Events without a positive CalendarQId are left untouched, and when none qualify the
            // status query is skipped.
            var eventsWithCalendarQId = events.Where(e => e.CalendarQId > 0).ToList();
            if (!eventsWithCalendarQId.Any()) return;

            var calendarQIds = eventsWithCalendarQId.Select(e => e.CalendarQId).Distinct().ToList();
            // ToDictionary throws on a repeated AnQId, so the lookup must return at most one entry
            // per id; AsNoTracking keeps these read-only rows out of the change tracker.
            var tpaCalendarEntries = _tPACalendarManager.GetByQIds(calendarQIds).AsNoTracking().ToDictionary(c => c.AnQId);
            
            // Map status information to events
            foreach (var eventItem in eventsWithCalendarQId)
            {
                // Events whose id has no status entry keep the values the mapper gave them.
                if (tpaCalendarEntries.TryGetValue(eventItem.CalendarQId, out var calendarEntry))
                {
                    eventItem.Status = calendarEntry.AnStatus;
                    eventItem.StatusCode = calendarEntry.AcStatus;
                    // Either condition alone marks the event finished; for example AnStatus 1 with
                    // AcStatus "F" still gives IsFinished true.
                    eventItem.IsFinished = (calendarEntry.AnStatus == 2) || (calendarEntry.AcStatus == "F");
                }
            }
        }

        private void PopulateUsedTime(List<EventItem> events)
        {
            var eventsWithCalendarQId = events.Where(e => e.CalendarQId > 0).ToList();
            if (!eventsWithCalendarQId.Any()) return;

            var calendarQIds = eventsWithCalendarQId.Select(e => e.CalendarQId).Distinct().ToList();
            // Chronos rows without a calendar id are dropped, and when several rows share an id
            // only the first one the manager returns is used.
            var chronosEntries = _theChronosManager.GetByCalendarQIds(calendarQIds)
                .Where(c => c.AnCalendarQId.HasValue)
                .GroupBy(c => c.AnCalendarQId!.Value)
                .ToDictionary(g => g.Key, g => g.First());

            foreach (var eventItem in eventsWithCalendarQId)
            {
                if (!chronosEntries.TryGetValue(eventItem.CalendarQId, out var chronosEntry))
                {
                    continue;
                }

                // A value that does not parse leaves UsedTime as mapped instead of overwriting it.
                var usedTime = AcTimeFormatHelper.TryParseAcTimeToDecimalHours(chronosEntry.AcTime);
                if (usedTime.HasValue)
                {
                    eventItem.UsedTime = usedTime.Value;
                }
            }
        }

        /// <summary>
        /// Splits calendar events by whether their CalendarQId has a document link: linked events
        /// get used time and join the document list, and the rest stay calendar events.
        /// </summary>
        private LegalEvents BuildLegalEvents(List<EventItem> calendarEvents, List<EventItem> documentEvents)
        {
            var calendarQIds = calendarEvents
                .Where(e => e.CalendarQId > 0)
                .Select(e => e.CalendarQId)
                .Distinct()
                .ToList();
            var calendarQIdsWithDocs = calendarQIds.Any()
                ? _tpaLinkCalendarDocumentsManager.GetCalendarQIdsWithDocumentLinks(calendarQIds)
                : new HashSet<int>();

            // Narrows the ids to linked ones, so the chronos query only loads records for events
            // that will be moved.
            var calendarQIdsWithDocsList = calendarQIds.Where(id => calendarQIdsWithDocs.Contains(id)).ToList();
            var chronosEntries = calendarQIdsWithDocsList.Any()
                ? _theChronosManager.GetByCalendarQIds(calendarQIdsWithDocsList)
                    .Where(c => c.AnCalendarQId.HasValue)
                    .GroupBy(c => c.AnCalendarQId!.Value)
                    .ToDictionary(g => g.Key, g => g.First())
                : new Dictionary<int, WebApiDomain.Models.THeChronos>();

            var movedToDocuments = new List<EventItem>();
            var remainingCalendarEvents = new List<EventItem>();
            foreach (var eventItem in calendarEvents)
            {
                // A non-positive id never matches, so such events always stay in the calendar
                // list; linked events are moved even without a chronos entry or a parsable time.
                if (eventItem.CalendarQId > 0 && calendarQIdsWithDocs.Contains(eventItem.CalendarQId))
                {
                    if (chronosEntries.TryGetValue(eventItem.CalendarQId, out var chronosEntry))
                    {
                        var usedTime = AcTimeFormatHelper.TryParseAcTimeToDecimalHours(chronosEntry.AcTime);
                        if (usedTime.HasValue)
                        {
                            eventItem.UsedTime = usedTime.Value;
                        }
                    }
                    movedToDocuments.Add(eventItem);
                }
                else
                {
                    remainingCalendarEvents.Add(eventItem);
                }
            }

            // Merge document events + moved calendar events, deduplicate by CalendarQId
            var allDocumentEvents = documentEvents.Concat(movedToDocuments).ToList();
            // Document events come before moved calendar events in the merge, so when both carry
            // the same CalendarQId the document event wins; for example, document id 7 and moved
            // calendar id 7 give one entry, the document one.
            var seen = new HashSet<int>();
            var deduplicatedDocumentEvents = new List<EventItem>();
            foreach (var doc in allDocumentEvents)
            {
                // Events with CalendarQId 0 or below are left out of the document list here, and
                // HashSet.Add returning false filters repeats while keeping first-seen order.
                if (doc.CalendarQId > 0 && seen.Add(doc.CalendarQId))
                {
                    deduplicatedDocumentEvents.Add(doc);
                }
            }

            return new LegalEvents
            {
                CalendarEvents = remainingCalendarEvents,
                DocumentEvents = deduplicatedDocumentEvents
            };
        }
    }
}
