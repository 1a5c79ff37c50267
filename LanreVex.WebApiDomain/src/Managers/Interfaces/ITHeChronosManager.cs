/*
 * Contract for THeChronos entries tied to calendar ids: events and document tasks created or
 * updated with a calendar id and acting user, filtered and id-based reads, note, point and solved
 * updates, manual and closed entries, cost sheet queries by costDrv, and order links.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeChronosManager
    {
        /// <summary>
        /// CreateEvent takes a department, while UpdateEvent does not; both take the organizer id.
        /// </summary>
        THeChronos CreateEvent(EventItem eventItem, int tpaCalendarQId, string department, int organizerId, int userId);
        THeChronos UpdateEvent(EventItem item, int tpaCalendarQId, int organizerId, int userId);
        /// <summary>
        /// Document tasks take a PaDocument and a start date in place of an EventItem.
        /// </summary>
        THeChronos CreateDocumentTask(PaDocument document, System.DateTime dateStart, int tpaCalendarQId, int userId);
        THeChronos UpdateDocumentTask(PaDocument document, System.DateTime dateStart, int tpaCalendarQId, int userId);
        void Delete(int calendarQId);
        IQueryable<THeChronos> Get(PerformedTasksFilterRequest request);
        IQueryable<THeChronos> GetByIds(List<int> selectedEventInvoiceItems);
        bool SaveChronosItems(List<PerformedTaskChronosItemModel> items);
        IQueryable<THeChronosItem> GetChronosItems();
        bool UpdateNote(int id, string note);
        /// <summary>
        /// points is nullable, so null can be passed.
        /// </summary>
        bool UpdatePoints(int id, decimal? points);
        THeChronos GetByCalendarQId(int calendarQId);
        List<THeChronos> GetByCalendarQIds(List<int> calendarQIds);
        bool MarkAsSolved(int qId, int userId);
        THeChronos CreateManualPosition(ManualPositionCreateRequest request, int userId);
        THeChronos CreateClosedEvent(string costDrv, string acName, int calendarQId, decimal usedTime, string department, int organizerId, int userId, DateTime eventDate);
        IQueryable<THeChronos> GetCostSheetItems(string costDrv);
        /// <summary>
        /// The date bounds and onlySolved are nullable, so each filter can be left unset by passing
        /// null.
        /// </summary>
        IQueryable<THeChronos> GetCostSheetItemsFiltered(string costDrv, System.DateTime? dateFrom, System.DateTime? dateTo, bool? onlySolved);
        void SaveOrderLinks(List<OrderChronosLinkModel> items);
        void UpdatePointsByOrderKey(string orderKey, decimal points);
    }
}
