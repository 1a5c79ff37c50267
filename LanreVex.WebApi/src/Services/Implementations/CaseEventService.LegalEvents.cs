/*
 * Builds the legal-events view for a request by fetching calendar events and document events,
 * mapping both to EventItem, and then filling in extra fields on those same objects. Statuses come
 * from calendar records and used time is parsed from chronos records. Calendar events that have
 * document links are then moved into the document list. The order in GetEventsList matters:
 * statuses are set before BuildLegalEvents splits the lists, so moved calendar events keep their
 * status.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.Implementations
{
    public class CaseEventService : ICaseEventService
    {
        private readonly ITTmCalendarManager _tTmCalendarManager;
        private readonly IMapper _mapper;
        private readonly ITPACalendarManager _tPACalendarManager;
        private readonly ITHeChronosManager _theChronosManager;
        private readonly ITPaLinkCalendarDocumentsManager _tpaLinkCalendarDocumentsManager;

        public CaseEventService(
            ITTmCalendarManager tTmCalendarManager,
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

        /// <summary>
        /// Both lists get statuses here, but only document events get used time. Calendar events
        /// get used time later in BuildLegalEvents, and only when they have document links.
        /// </summary>
        public LegalEvents GetEventsList(EventListRequest request)
        {
            var (calendarEvents, documentEvents) = FetchAndMapEvents(request);

            PopulateEventStatuses(calendarEvents);
            PopulateEventStatuses(documentEvents);
            PopulateUsedTime(documentEvents);

            return BuildLegalEvents(calendarEvents, documentEvents);
        }

        private (List<EventItem> calendarEvents, List<EventItem> documentEvents) FetchAndMapEvents(EventListRequest request)
        {
            var calendarEvents = _mapper.Map<List<EventItem>>(_tTmCalendarManager.GetEvents(request));
            var documentEvents = _mapper.Map<List<EventItem>>(_tTmCalendarManager.GetDocumentEvents(request));
            return (calendarEvents, documentEvents);
        }

        /// <summary>
        /// Copies status values from calendar records matched by CalendarQId, using one batched
        /// query over the distinct QIds. Events with a QId of zero or less are skipped. Events
        /// whose QId has no matching record keep their current status fields.
        /// </summary>
        private void PopulateEventStatuses(List<EventItem> events)
        {
            var eventsWithQId = events.Where(e => e.CalendarQId > 0).ToList();

            if (!eventsWithQId.Any()) return;

            var calendarQIds = eventsWithQId.Select(e => e.CalendarQId).Distinct().ToList();
            // The records are only read, so they are loaded without change tracking. ToDictionary
            // expects AnQId to be unique in the result and throws on a repeated key.
            var calendarWithStatus = _tPACalendarManager.GetByQIds(calendarQIds)
                .AsNoTracking().ToDictionary(c => c.AnQId, c => c);

            foreach (var eventItem in eventsWithQId)
            {
                if (calendarWithStatus.TryGetValue(eventItem.CalendarQId, out var calendar))
                {
                    eventItem.Status = calendar.AnStatus;
                    eventItem.StatusCode = calendar.AcStatus;
                    // A null numeric status reads as 0, so in that case only the "F" code can mark
                    // the event finished.
                    eventItem.IsFinished = calendar.AnStatus.GetValueOrDefault() == 2 || calendar.AcStatus == "F";
                }
            }
        }

        /// <summary>
        /// An event with no chronos record, or whose AcTime does not parse, keeps its UsedTime
        /// unchanged.
        /// </summary>
        private void PopulateUsedTime(List<EventItem> events)
        {
            var eventsWithQId = events.Where(e => e.CalendarQId > 0).ToList();

            if (!eventsWithQId.Any()) return;

            var calendarQIds = eventsWithQId.Select(e => e.CalendarQId).Distinct().ToList();
            // Rows without a calendar QId are dropped. When several rows share a QId, only the
            // first in query order is kept, so ToDictionary never sees a repeated key.
            var chronosData = _theChronosManager.GetByCalendarQIds(calendarQIds)
                .Where(c => c.AnCalendarQId.HasValue)
                .GroupBy(c => c.AnCalendarQId.Value)
                .ToDictionary(g => g.Key, g => g.First());

            foreach (var eventItem in eventsWithQId)
            {
                if (chronosData.TryGetValue(eventItem.CalendarQId, out var chronos))
                {
                    var usedTime = TryParseAcTime(chronos.AcTime);
                    if (usedTime.HasValue)
                    {
                        eventItem.UsedTime = usedTime.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Example: calendar events with QIds 5, 7 and 0, where only 7 has document links.
        /// CalendarEvents becomes 5 and 0, and 7 joins the document side with its used time set
        /// from chronos.
        /// </summary>
        private LegalEvents BuildLegalEvents(List<EventItem> calendarEvents, List<EventItem> documentEvents)
        {
            var calendarQIds = calendarEvents.Where(e => e.CalendarQId > 0).Select(e => e.CalendarQId).Distinct().ToList();

            var calendarQIdsWithDocs = calendarQIds.Any()
                ? _tpaLinkCalendarDocumentsManager.GetCalendarQIdsWithDocumentLinks(calendarQIds)
                : new HashSet<int>();

            // Chronos data is fetched only for linked QIds, because only those events move to the
            // document list and need used time.
            var calendarQIdsWithDocsList = calendarQIds.Where(id => calendarQIdsWithDocs.Contains(id)).ToList();
            var chronosData = calendarQIdsWithDocsList.Any()
                ? _theChronosManager.GetByCalendarQIds(calendarQIdsWithDocsList)
                    .Where(c => c.AnCalendarQId.HasValue)
                    .GroupBy(c => c.AnCalendarQId.Value)
                    .ToDictionary(g => g.Key, g => g.First())
                : new Dictionary<int, THeChronos>();

            var calendarEventsWithDocs = new List<EventItem>();
            var calendarEventsWithoutDocs = new List<EventItem>();
            foreach (var ev in calendarEvents)
            {
                var hasDocLinks = ev.CalendarQId > 0 && calendarQIdsWithDocs.Contains(ev.CalendarQId);
                if (hasDocLinks)
                {
                    if (chronosData.TryGetValue(ev.CalendarQId, out var chronos))
                    {
                        var usedTime = TryParseAcTime(chronos.AcTime);
                        if (usedTime.HasValue)
                            ev.UsedTime = usedTime.Value;
                    }
                    calendarEventsWithDocs.Add(ev);
                }
                else
                {
                    calendarEventsWithoutDocs.Add(ev);
                }
            }

            // Document events come first, so in the deduplication below a document event wins over
            // a calendar event with the same CalendarQId.
            var eventsWithDocs = documentEvents
                .Concat(calendarEventsWithDocs)
                .ToList();
            
            var seenDocCalendarIds = new HashSet<int>();
            var deduplicatedDocEvents = new List<EventItem>();
            foreach (var ev in eventsWithDocs)
            {
                // HashSet.Add returns false for a QId already seen, so each CalendarQId appears
                // once. Events with a QId of zero or less are dropped from the document list
                // entirely.
                if (ev.CalendarQId > 0 && seenDocCalendarIds.Add(ev.CalendarQId))
                    deduplicatedDocEvents.Add(ev);
            }

            return new LegalEvents
            {
                CalendarEvents = calendarEventsWithoutDocs,
                DocumentEvents = deduplicatedDocEvents
            };
        }

        /// <summary>
        /// Parses with the invariant culture, so "2.5" gives 2.5. Null, empty or unparsable text
        /// gives null, and callers then leave UsedTime alone.
        /// </summary>
        private static decimal? TryParseAcTime(string? acTime)
        {
            if (string.IsNullOrEmpty(acTime))
                return null;
            
            if (decimal.TryParse(acTime, System.Globalization.NumberStyles.Any, 
                System.Globalization.CultureInfo.InvariantCulture, out var value))
            {
                return value;
            }
            
            return null;
        }
    }
}
