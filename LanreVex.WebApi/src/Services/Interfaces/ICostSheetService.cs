/*
 * Declares cost sheet queries and helpers: per-case and general cost sheets, manual positions,
 * linking calendar entries to items, service item and task type lookups, and helpers for
 * THeChronos entries.
 */
using System;
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface ICostSheetService
    {
        List<CostSheetItemDto> GetCostSheet(string costDrv, DateTime? dateFrom, DateTime? dateTo, bool? onlySolved);
        ManualPositionCreateResponse CreateManualPosition(ManualPositionCreateRequest request, int userId);
        bool LinkCalendarToItem(int calendarQId, string itemIdent, int userId);
        bool UnlinkCalendarFromItem(int calendarQId);
        List<PerformedTaskItemModel> GetServiceItems();
        List<PerformedTaskItemModel> GetTaskTypes();
        PerformedTaskItemModel GetPerformedTaskItemByIdent(string ident);
        List<GeneralCostSheetItemDto> GetGeneralCostSheet(GeneralCostSheetFilterRequest filter);
        /// <summary>
        /// Works on a whole list of entries and returns results keyed by int, while
        /// GetLinkedItemKey handles one entry at a time.
        /// </summary>
        Dictionary<int, CalendarLinkedItemInfo> GetLinkedItemsForEntries(List<THeChronos> entries);
        int GetLinkedItemKey(THeChronos entry);
        decimal ParseTimeToHours(string timeString, DateTime beginDate, DateTime? endDate);
        Dictionary<string, string> LoadSubjectNames(IEnumerable<THeChronos> entries);
        /// <summary>
        /// Takes the dictionary that LoadSubjectNames returns, so names can be loaded once for many
        /// entries and then resolved per subject.
        /// </summary>
        string ResolveSubjectName(string acSubject, Dictionary<string, string> subjects);
    }
}
