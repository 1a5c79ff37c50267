/*
 * Builds cost sheet rows from time entries (THeChronos records) and manages links between calendar
 * entries and set items. GetCostSheet loads the filtered entries once, fetches every lookup it
 * needs in bulk (linked items, chronos balances, subject names, order links, template content and
 * invoice keys), then joins them in memory for each entry into a CostSheetItemDto.
 * GetLinkedItemsForEntries and GetLinkedItemKey share one key scheme, positive calendar QIds or
 * negated entry AnIds, so a change to one must be made in the other. The remaining methods pass
 * requests to the injected managers or map set items to PerformedTaskItemModel through AutoMapper.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.Implementations
{
    /// <summary>
    /// Holds no state between calls beyond the injected managers and mapper, so each method works
    /// only from its arguments and what the managers return.
    /// </summary>
    public class CostSheetService : ICostSheetService
    {
        /// <summary>
        /// Set code that GetTaskTypes passes to GetBySetOfItem to select the task type items.
        /// </summary>
        private const string TaskTypeSetOfItem = "7TM";
        /// <summary>
        /// Upper bound for a parsed "h:mm" value or a begin-to-end span in ParseTimeToHours; a span
        /// beyond it yields 0 hours instead of being capped.
        /// </summary>
        private const int MaxHoursPerDay = 24;
        /// <summary>
        /// An entry counts as billable only when its template content row has exactly this field
        /// name and BillableContentValue as its value.
        /// </summary>
        private const string BillableContentField = "anBillable";
        private const string BillableContentValue = "1";

        private readonly ITHeChronosManager _tHeChronosManager;
        private readonly ISetItemManager _setItemManager;
        private readonly ICalendarLinkManager _calendarLinkManager;
        private readonly ICalendarOrderLinkManager _calendarOrderLinkManager;
        private readonly ISubjectManager _subjectManager;
        private readonly ITaskTemplateManager _taskTemplateManager;
        private readonly IMapper _mapper;

        public CostSheetService(
            ITHeChronosManager tHeChronosManager,
            ISetItemManager setItemManager,
            ICalendarLinkManager calendarLinkManager,
            ICalendarOrderLinkManager calendarOrderLinkManager,
            ISubjectManager subjectManager,
            ITaskTemplateManager taskTemplateManager,
            IMapper mapper)
        {
            _tHeChronosManager = tHeChronosManager;
            _setItemManager = setItemManager;
            _calendarLinkManager = calendarLinkManager;
            _calendarOrderLinkManager = calendarOrderLinkManager;
            _subjectManager = subjectManager;
            _taskTemplateManager = taskTemplateManager;
            _mapper = mapper;
        }

        /// <summary>
        /// Null filter arguments are passed through unchanged to the chronos manager. Each entry
        /// becomes one DTO in query order, and any entry that has no link, invoice, order or
        /// subject still produces a row with empty strings, 0 or null in those fields.
        /// </summary>
        public List<CostSheetItemDto> GetCostSheet(string costDrv, DateTime? dateFrom, DateTime? dateTo, bool? onlySolved)
        {
            var query = _tHeChronosManager.GetCostSheetItemsFiltered(costDrv, dateFrom, dateTo, onlySolved);
            // Materialised once, because the entry list is read by several lookup steps below and
            // by the final projection.
            var entries = query.ToList();

            // Keys of this dictionary mix calendar QIds and negated chronos AnIds; GetLinkedItemKey
            // must pick the key the same way.
            var linkedItems = GetLinkedItemsForEntries(entries);
            var chronosItemIds = entries.Select(x => x.AnId).ToList();
            // Loads the chronos rows whose AnId matches a listed entry; their AnBalance becomes
            // the row's Points, or 0 when no row matches.
            var invoicedItems = _tHeChronosManager.GetChronosItems()
                .Where(x => chronosItemIds.Contains(x.AnId))
                .ToList();

            var subjects = LoadSubjectNames(entries);
            // Only positive calendar QIds take part in the order and template lookups, so entries
            // with a null, zero or negative QId never get order or billable data.
            var calendarQIds = entries
                .Where(x => x.AnCalendarQId.HasValue && x.AnCalendarQId.Value > 0)
                .Select(x => x.AnCalendarQId!.Value)
                .Distinct()
                .ToList();
            var orderLinks = _calendarOrderLinkManager.GetLinkedOrdersForCalendars(calendarQIds);
            var templateContent = _taskTemplateManager.GetTemplateContentForCalendars(calendarQIds);
            // Order keys are taken from the linked orders so invoice keys can be fetched in one
            // call instead of one call per entry.
            var orderKeys = orderLinks.Values.GetDistinctOrderKeys();
            var invoiceKeysForOrders = _calendarOrderLinkManager.GetInvoiceKeysForOrders(orderKeys);

            return entries
                .Select(x =>
                {
                    var linkedItemKey = GetLinkedItemKey(x);
                    var linkedItem = linkedItems.ContainsKey(linkedItemKey) ? linkedItems[linkedItemKey] : null;
                    var invoicedItem = invoicedItems.FirstOrDefault(i => i.AnId == x.AnId);
                    // For example, AcTime "1.75" gives 1.75 hours; an empty AcTime with begin
                    // 08:00 and solution 10:30 gives 2.5.
                    var usedTime = ParseTimeToHours(x.AcTime, x.AdBegin, x.AdDateOfSolution);
                    var subjectName = ResolveSubjectName(x.AcSubject, subjects);

                    // Resolve order for calendar entries: AnCalendarQId -> linked order -> invoice key
                    OrderLinkInfo? orderInfo = null;
                    if (x.AnCalendarQId.HasValue && x.AnCalendarQId.Value > 0)
                        orderLinks.TryGetValue(x.AnCalendarQId.Value, out orderInfo);
                    // An invoice key is found only through the chain calendar QId, linked order,
                    // order key; any missing link leaves it empty, which makes both IsInvoiced and
                    // IsBilled false.
                    var invoiceKey = !string.IsNullOrEmpty(orderInfo?.OrderKey) && invoiceKeysForOrders.ContainsKey(orderInfo!.OrderKey)
                        ? invoiceKeysForOrders[orderInfo.OrderKey]
                        : string.Empty;

                    // Resolve billable flag from template content field anBillable
                    bool isBillable = false;
                    // If the template's content field has a different name, the entry stays
                    // non-billable even when its value is "1".
                    if (x.AnCalendarQId.HasValue
                        && templateContent.TryGetValue(x.AnCalendarQId.Value, out var tc)
                        && tc.ContentField == BillableContentField)
                    {
                        isBillable = tc.ContentValue == BillableContentValue;
                    }

                    return new CostSheetItemDto
                    {
                        QId = x.AnId,
                        TaskIdent = linkedItem?.ItemIdent ?? string.Empty,
                        TaskName = linkedItem?.ItemName ?? string.Empty,
                        UsedTime = usedTime,
                        Points = invoicedItem?.AnBalance ?? 0,
                        InvoiceKey = invoiceKey,
                        IsInvoiced = !string.IsNullOrEmpty(invoiceKey),
                        Date = x.AdBegin,
                        CostDrv = x.AcCostDrv ?? string.Empty,
                        Note = x.AcNote ?? string.Empty,
                        Subject = x.AcSubject ?? string.Empty,
                        SubjectName = subjectName,
                        IsSolved = x.AcSolved == "T",
                        CalendarQId = x.AnCalendarQId ?? 0,
                        // Order chain
                        HasOrder = orderInfo is not null,
                        IsConfirmed = orderInfo is not null && orderInfo.AcConfrm == "T",
                        OrderKey = orderInfo?.OrderKey,
                        OrderQId = orderInfo?.OrderQId,
                        OrderPoints = orderInfo?.AnPackQty,
                        IsBilled = !string.IsNullOrEmpty(invoiceKey),
                        IsBillable = isBillable
                    };
                })
                .ToList();
        }

        /// <summary>
        /// When the manager returns null, the failure response leaves ChronosId at its default
        /// value.
        /// </summary>
        public ManualPositionCreateResponse CreateManualPosition(ManualPositionCreateRequest request, int userId)
        {
            var entry = _tHeChronosManager.CreateManualPosition(request, userId);

            if (entry != null)
            {
                return new ManualPositionCreateResponse
                {
                    Success = true,
                    ChronosId = entry.AnId,
                    Message = "Position created successfully"
                };
            }

            return new ManualPositionCreateResponse
            {
                Success = false,
                Message = "Failed to create position"
            };
        }

        public bool LinkCalendarToItem(int calendarQId, string itemIdent, int userId)
        {
            // Look up item QId by ident in TheSetItem table
            var itemQId = _setItemManager.GetItemQIdByIdent(itemIdent);
            if (itemQId <= 0)
            {
                return false; // Item not found
            }

            // Create link in THeCalendarLink
            return _calendarLinkManager.LinkCalendarToItem(calendarQId, itemQId, userId);
        }

        public bool UnlinkCalendarFromItem(int calendarQId)
        {
            return _calendarLinkManager.UnlinkCalendarFromItem(calendarQId);
        }

        /// <summary>
        /// Projection runs over the in-memory list turned back into a queryable, so the mapping is
        /// applied in memory.
        /// </summary>
        public List<PerformedTaskItemModel> GetServiceItems()
        {
            var serviceItems = _setItemManager.GetServiceItems();
            var mapped = _mapper.ProjectTo<PerformedTaskItemModel>(serviceItems.AsQueryable());
            return mapped.ToList();
        }

        public List<PerformedTaskItemModel> GetTaskTypes()
        {
            var taskTypes = _setItemManager.GetBySetOfItem(TaskTypeSetOfItem);
            var mapped = _mapper.ProjectTo<PerformedTaskItemModel>(taskTypes.AsQueryable());
            return mapped.ToList();
        }

        /// <summary>
        /// The ident must match AcIdent exactly. An empty match returns null before mapping;
        /// otherwise the first mapped item is returned.
        /// </summary>
        public PerformedTaskItemModel? GetPerformedTaskItemByIdent(string ident)
        {
            var serviceItems = _setItemManager.GetServiceItems()
                .Where(x => x.AcIdent == ident);

            if (serviceItems == null || !serviceItems.Any())
                return null;

            return _mapper.ProjectTo<PerformedTaskItemModel>(serviceItems)
                .FirstOrDefault();
        }

        /// <summary>
        /// Get linked items for calendar entries through THeCalendarLink and TheSetItem tables.
        /// No fallback through AcObject.
        /// </summary>
        public Dictionary<int, CalendarLinkedItemInfo> GetLinkedItemsForEntries(List<THeChronos> entries)
        {
            // Get calendar QIds from entries that have AnCalendarQId
            var calendarQIds = entries
                .Where(x => x.AnCalendarQId.HasValue && x.AnCalendarQId.Value > 0)
                .Select(x => x.AnCalendarQId!.Value)
                .Distinct();

            // Get linked items from THeCalendarLink -> TheSetItem
            var linkedFromLink = _calendarLinkManager.GetLinkedItemsForCalendars(calendarQIds);

            // Also check entries that have AcDescr but no AnCalendarQId
            var entriesWithNoCalendarLink = entries
                .Where(x => (!x.AnCalendarQId.HasValue || x.AnCalendarQId.Value == 0) && !string.IsNullOrEmpty(x.AcDescr))
                .Select(x => x.AcDescr)
                .Distinct()
                .ToList();

            // Entries without a calendar link fall back to matching AcDescr against service item
            // idents, keyed by the entry's negated AnId.
            if (entriesWithNoCalendarLink.Any())
            {
                // Load all service items once
                var serviceItems = _setItemManager.GetServiceItems().ToList();
                // Several entries may share one AcDescr; each gets its own negated key pointing to
                // the same item details.
                foreach (var entry in entries
                    .Where(x => (!x.AnCalendarQId.HasValue || x.AnCalendarQId.Value == 0) && !string.IsNullOrEmpty(x.AcDescr)))
                {
                    // The negated AnId never meets a calendar QId in this dictionary.
                    if (linkedFromLink.ContainsKey(-entry.AnId))
                        continue;

                    // Service items are searched in memory here because the list is loaded once
                    // before the loop.
                    var item = serviceItems.FirstOrDefault(s => s.AcIdent == entry.AcDescr);
                    if (item != null)
                    {
                        linkedFromLink[-entry.AnId] = new CalendarLinkedItemInfo
                        {
                            ItemQId = item.AnQid,
                            ItemIdent = item.AcIdent,
                            ItemName = item.AcName
                        };
                    }
                }
            }

            return linkedFromLink;
        }

        /// <summary>
        /// Uses the calendar QId when positive, otherwise the entry's negated AnId, matching how
        /// GetLinkedItemsForEntries stores its keys.
        /// </summary>
        public int GetLinkedItemKey(THeChronos entry)
        {
            if (entry.AnCalendarQId.HasValue && entry.AnCalendarQId.Value > 0)
            {
                return entry.AnCalendarQId.Value;
            }

            return -entry.AnId;
        }

        /// <summary>
        /// Tries three sources in order: a decimal number of hours, then a time span such as "2:30"
        /// (2.5 hours, accepted only up to 24), then the span from beginDate to endDate. Text that
        /// fits neither form falls through to the dates, and a missing or non-later end date gives
        /// 0.
        /// </summary>
        public decimal ParseTimeToHours(string? timeString, DateTime beginDate, DateTime? endDate)
        {
            if (!string.IsNullOrEmpty(timeString))
            {
                // Try to parse as decimal hours (e.g., "2.5")
                if (decimal.TryParse(timeString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out decimal hours))
                {
                    // A decimal value is returned as is, with no upper bound and no sign check.
                    return hours;
                }

                // Try to parse as time (e.g., "2:30")
                if (TimeSpan.TryParse(timeString, out TimeSpan timeSpan) && timeSpan.TotalHours <= MaxHoursPerDay)
                {
                    return (decimal)timeSpan.TotalHours;
                }
            }

            // Fallback to date difference
            if (endDate.HasValue && endDate.Value > beginDate)
            {
                var diff = endDate.Value - beginDate;
                // For example, begin 08:00 and end 09:45 on the same day give 1.75; a span of 30
                // hours gives 0.
                return diff.TotalHours <= MaxHoursPerDay ? (decimal)diff.TotalHours : 0;
            }

            return 0;
        }

        /// <summary>
        /// Collects the distinct non-empty subject codes and maps each returned subject to its
        /// AcName2. ToDictionary throws if GetByIds returns two rows with the same AcSubject.
        /// </summary>
        public Dictionary<string, string> LoadSubjectNames(IEnumerable<THeChronos> entries)
        {
            var subjectIds = entries
                .Where(x => !string.IsNullOrEmpty(x.AcSubject))
                .Select(x => x.AcSubject!)
                .Distinct()
                .ToList();

            var subjects = _subjectManager.GetByIds(subjectIds);

            return subjects.ToDictionary(s => s.AcSubject, s => s.AcName2);
        }

        /// <summary>
        /// Falls back to the subject code itself when no name was loaded, so code "S1" with no
        /// match shows "S1"; a null code gives an empty string.
        /// </summary>
        public string ResolveSubjectName(string? acSubject, Dictionary<string, string> subjects)
        {
            return !string.IsNullOrEmpty(acSubject) && subjects.ContainsKey(acSubject)
                ? subjects[acSubject]
                : acSubject ?? string.Empty;
        }
    }
}
