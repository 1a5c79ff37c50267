/*
 * Serves performed-task data by passing work to the chronos manager and mapping its query results
 * to response models with AutoMapper projections. Filtered listings are enriched with the linked
 * item of each task's calendar, fetched in one batch call. Listings by id get sequential row
 * numbers. Saving items, notes, points and marking tasks solved pass straight through to the
 * manager and return its boolean result.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Services.Implementations
{
    public class PerformedTasksService : IPerformedTasksService
    {
        private readonly ITHeChronosManager _tHeChronosManager;
        private readonly ICalendarLinkManager _calendarLinkManager;
        private readonly IMapper _mapper;

        public PerformedTasksService(
            ITHeChronosManager tHeChronosManager,
            ICalendarLinkManager calendarLinkManager,
            IMapper mapper)
        {
            _tHeChronosManager = tHeChronosManager;
            _calendarLinkManager = calendarLinkManager;
            _mapper = mapper;
        }

        public List<PerformedTaskItem> GetPerformedTasks(PerformedTasksFilterRequest request)
        {
            var tHeChronos = _tHeChronosManager.Get(request);
            // ProjectTo folds the mapping into the query, and ToList runs it so the items can be
            // changed below.
            var items = _mapper.ProjectTo<PerformedTaskItem>(tHeChronos).ToList();

            // An empty result skips the linked-item lookup entirely.
            if (items.Any())
            {
                // Distinct makes each calendar be requested once; items with CalendarQId 4, 4, 7
                // send {4, 7}.
                var calendarQIds = items.Select(t => t.CalendarQId).Distinct();
                var linkedItems = _calendarLinkManager.GetLinkedItemsForCalendars(calendarQIds);
                
                foreach (var item in items)
                {
                    // Items whose calendar has no linked entry keep whatever the mapping gave
                    // their LinkedTaskItem fields.
                    if (linkedItems.TryGetValue(item.CalendarQId, out var linkedItem))
                    {
                        item.LinkedTaskItem = linkedItem.ItemIdent;
                        item.LinkedTaskItemName = linkedItem.ItemName;
                    }
                }
            }

            return items;
        }

        public List<PerformedTaskItem> GetPerformedTasksByIds(string selectedIds)
        {
            // "3,8,12" becomes [3, 8, 12]. An empty entry, as in "3,,8", or a non-numeric entry
            // makes int.Parse throw FormatException, and a null string fails before parsing.
            var ids = selectedIds.Split(',').Select(int.Parse).ToList();
            var tHeChronos = _tHeChronosManager.GetByIds(ids);
            var items = _mapper.ProjectTo<PerformedTaskItem>(tHeChronos).ToList();

            // Numbers rows from 1 in the order GetByIds returns them, so three items get AnNo 1, 2
            // and 3.
            for (int i = 0; i < items.Count; i++)
                items[i].AnNo = i + 1;

            return items;
        }

        public bool SaveChronosItems(List<PerformedTaskChronosItemModel> items)
        {
            return _tHeChronosManager.SaveChronosItems(items);
        }

        public List<PerformedTaskChronosItemModel> GetChronosItems()
        {
            var tHeChronosItems = _tHeChronosManager.GetChronosItems();
            return _mapper.ProjectTo<PerformedTaskChronosItemModel>(tHeChronosItems).ToList();
        }

        public bool UpdateNote(int id, string note)
        {
            return _tHeChronosManager.UpdateNote(id, note);
        }

        public bool UpdatePoints(int id, decimal? points)
        {
            return _tHeChronosManager.UpdatePoints(id, points);
        }
        public bool MarkAsSolved(int qId, int userId)
        {
            return _tHeChronosManager.MarkAsSolved(qId, userId);
        }
    }
}
