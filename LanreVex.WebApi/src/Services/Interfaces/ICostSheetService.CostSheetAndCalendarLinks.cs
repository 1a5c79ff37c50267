/*
 * Declares cost sheet reads for a costDrv with optional date and solved filters, manual position
 * creation, and linking or unlinking a calendarQId to an item ident. It also declares
 * PerformedTaskItemModel lookups and helpers over THeChronos entries.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface ICostSheetService
    {
        List<CostSheetItemDto> GetCostSheet(string costDrv, System.DateTime? dateFrom, System.DateTime? dateTo, bool? onlySolved);
        ManualPositionCreateResponse CreateManualPosition(ManualPositionCreateRequest request, int userId);
        bool LinkCalendarToItem(int calendarQId, string itemIdent, int userId);
        bool UnlinkCalendarFromItem(int calendarQId);

        List<PerformedTaskItemModel> GetServiceItems();
        List<PerformedTaskItemModel> GetTaskTypes();
        PerformedTaskItemModel GetPerformedTaskItemByIdent(string ident);

        /// <summary>
        /// The int keys have the same type that GetLinkedItemKey returns for a single entry.
        /// </summary>
        Dictionary<int, CalendarLinkedItemInfo> GetLinkedItemsForEntries(List<THeChronos> entries);
        int GetLinkedItemKey(THeChronos entry);
        decimal ParseTimeToHours(string timeString, System.DateTime beginDate, System.DateTime? endDate);
        /// <summary>
        /// The returned dictionary has the shape that ResolveSubjectName takes, so names can be
        /// loaded once and then resolved per acSubject.
        /// </summary>
        Dictionary<string, string> LoadSubjectNames(IEnumerable<THeChronos> entries);
        string ResolveSubjectName(string acSubject, Dictionary<string, string> subjects);
    }
}
