/*
 * Reads and writes calendar data in two shapes: TTmCalendar entities and TPACalendar case records.
 * Event lists come back as IEnumerable of SpEventItem and SpDocumentEventItem, built from an
 * EventListRequest. Create, Update and the case-record calls take the acting user or template
 * values. The last two members are async.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApiDomain.Models;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITTmCalendarManager
    {
        /// <summary>
        /// Returns IEnumerable rather than IQueryable, so further LINQ here runs in memory rather
        /// than in the query.
        /// </summary>
        IEnumerable<SpEventItem> GetEvents(EventListRequest request);
        IEnumerable<SpDocumentEventItem> GetDocumentEvents(EventListRequest request);
        /// <summary>
        /// Returns an IQueryable even for a single id, so the caller picks First, Single or a
        /// projection.
        /// </summary>
        IQueryable<TTmCalendar> GetEventById(int anQid);
        IQueryable<TTmCalendar> GetEventByCalendarQId(int calendarQId);


        /// <summary>
        /// Takes a time record QId beside the entity and the user id, tying the new calendar entry
        /// to that record.
        /// </summary>
        TTmCalendar Create(TTmCalendar ttmCalendar, int timeRecordQId, int userId);

        TTmCalendar Update(TTmCalendar ttmCalendar, EventItem item, int userId);
        void DeleteByCalendarQId(int calendarQId);

        /// <summary>
        /// The case-record overloads return int. Later overloads add a task template code and
        /// warning settings, and the last Update overload also takes a status and a finished
        /// string.
        /// </summary>
        int AddCaseEventRecord(TPACalendar model);

        int UpdateCaseEventRecord(TPACalendar model);

        int AddCaseEventRecord(TPACalendar model, string taskTemplateCode, bool warning, int warningBefore);

        int UpdateCaseEventRecord(TPACalendar model, string taskTemplateCode, bool warning, int warningBefore);
        int UpdateCaseEventRecord(TPACalendar model, string taskTemplateCode, bool warning, int warningBefore, int status, string finished);
        /// <summary>
        /// The only asynchronous members; callers must await them rather than block.
        /// </summary>
        Task<TPACalendar> GetCalendarByQIdAsync(int qId);
        Task<bool> UpdateCalendarStatusToFinishedAsync(int calendarQId);
    }
}
