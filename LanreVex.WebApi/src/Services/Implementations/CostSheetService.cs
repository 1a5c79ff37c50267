using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.Implementations;

/// <summary>
/// Builds cost sheets from chronos entries by batch-loading related data into dictionaries and then
/// mapping each entry. No per-entry database calls are made during mapping.
/// </summary>
public class CostSheetService : ICostSheetService
{
    // Constants for task types and time calculations
    private const string TaskTypeSetOfItem = "7TM";
    /// <summary>
    /// Applies to TimeSpan strings and date differences. Anything longer is not accepted from that
    /// source.
    /// </summary>
    private const int MaxHoursPerDay = 24; // Maximum hours allowed for a single task period

    // Content cache constants for billing tasks
    private const string BillableContentField = "anBillable";
    private const string BillableContentValue = "1"; // Value "1" = checked = billable

    // Chronos manager for cost sheet operations
    private readonly ITHeChronosManager _tHeChronosManager;

    // Set item manager for task types
    private readonly ISetItemManager _setItemManager;

    // Calendar link manager for linking calendar entries with set items
    private readonly ICalendarLinkManager _calendarLinkManager;

    // Calendar to order link manager
    private readonly ICalendarOrderLinkManager _calendarOrderLinkManager;

    // Subject manager for resolving subject names
    private readonly ISubjectManager _subjectManager;

    // Task template manager for resolving billable status from TTmTemplate.acContent
    private readonly ITaskTemplateManager _taskTemplateManager;

    // Cost drivers manager for general cost sheet (filter chain: cost drv → case participants → calendar)
    private readonly ITHeCostDrvManager _costDrvManager;

    // Case participants manager for resolving cases by subject
    private readonly ITTmCostDrvTmSubjManager _costDrvTmSubjManager;

    // TPaUser manager for resolving clerk/lawyer names by anClerk id
    private readonly ITPaUserManager _tpaUserManager;

    // AutoMapper instance for direct ProjectTo usage
    private readonly IMapper _mapper;

    public CostSheetService(
        ITHeChronosManager tHeChronosManager,
        ISetItemManager setItemManager,
        ICalendarLinkManager calendarLinkManager,
        ICalendarOrderLinkManager calendarOrderLinkManager,
        ISubjectManager subjectManager,
        ITaskTemplateManager taskTemplateManager,
        ITHeCostDrvManager costDrvManager,
        ITTmCostDrvTmSubjManager costDrvTmSubjManager,
        ITPaUserManager tpaUserManager,
        IMapper mapper)
    {
        _tHeChronosManager = tHeChronosManager;
        _setItemManager = setItemManager;
        _calendarLinkManager = calendarLinkManager;
        _calendarOrderLinkManager = calendarOrderLinkManager;
        _subjectManager = subjectManager;
        _taskTemplateManager = taskTemplateManager;
        _costDrvManager = costDrvManager;
        _costDrvTmSubjManager = costDrvTmSubjManager;
        _tpaUserManager = tpaUserManager;
        _mapper = mapper;
    }

    /// <summary>
    /// Computes the same invoice, order and billable fields as the general sheet, but inline and
    /// with subject names instead of case data.
    /// </summary>
    public List<CostSheetItemDto> GetCostSheet(string costDrv, DateTime? dateFrom, DateTime? dateTo,
        bool? onlySolved)
    {
        var query = _tHeChronosManager.GetCostSheetItemsFiltered(costDrv, dateFrom, dateTo, onlySolved);
        // Materialized once, because the entries are enumerated several times and their ids are
        // passed to other managers.
        var entries = query.ToList();

        var linkedItems = GetLinkedItemsForEntries(entries);

        // Get invoiced relations from t_he_chronos_item
        // invoice_key is resolved through calendar → order → invoice chain
        var chronosItemIds = entries.Select(x => x.AnId).ToList();

        // Find chronos_item records whose AnId matches the chronos entry
        var invoicedItems = _tHeChronosManager.GetChronosItems()
            .Where(x => chronosItemIds.Contains(x.AnId)).ToList();

        var subjects = LoadSubjectNames(entries);

        // Load order links and invoice keys for calendar entries
        var calendarIds = entries
            .Where(x => x.AnCalendarQId.HasValue && x.AnCalendarQId.Value > 0)
            .Select(x => x.AnCalendarQId!.Value)
            .Distinct()
            .ToList();
        // Calendar ids are positive and distinct. Entries without a calendar never get an order
        // link.
        var orderLinks = _calendarOrderLinkManager.GetLinkedOrdersForCalendars(calendarIds);

        // Resolve invoice keys through orders
        var orderKeys = orderLinks.Values.GetDistinctOrderKeys();
        var invoiceKeysForOrders = _calendarOrderLinkManager.GetInvoiceKeysForOrders(orderKeys);

        // Load billable status from TTmTemplate.acContent for calendar entries
        var templateContent = _taskTemplateManager.GetTemplateContentForCalendars(calendarIds);

        var result = entries.Select(x =>
            {
                var linkedItemKey = GetLinkedItemKey(x);
                var linkedItem = linkedItems.ContainsKey(linkedItemKey) ? linkedItems[linkedItemKey] : null;
                // Linear search per entry, taking the first record with the same AnId. This is the
                // same choice LoadInvoicedItems makes with a dictionary.
                var invoicedItem = invoicedItems.FirstOrDefault(i => i.AnId == x.AnId);

                var usedTime = ParseTimeToHours(x.AcTime, x.AdBegin, x.AdDateOfSolution);
                var subjectName = ResolveSubjectName(x.AcSubject, subjects);

                // Resolve invoice key through order link
                OrderLinkInfo? orderLink = null;
                if (x.AnCalendarQId.HasValue && x.AnCalendarQId.Value > 0)
                {
                    orderLinks.TryGetValue(x.AnCalendarQId.Value, out orderLink);
                }

                // Empty when the calendar has no order, the order key is empty, or the order has
                // no invoice. IsInvoiced and IsBilled are both derived from this one value.
                var invoiceKey = !string.IsNullOrEmpty(orderLink?.OrderKey) &&
                                 invoiceKeysForOrders.ContainsKey(orderLink.OrderKey)
                    ? invoiceKeysForOrders[orderLink.OrderKey]
                    : string.Empty;

                // Resolve billable status from TTmTemplate.acContent: anBillable checked → billable, unchecked → not billable
                var isBillable = ResolveIsBillable(x, templateContent);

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
                    HasOrder = orderLink != null,
                    IsConfirmed = orderLink != null && orderLink.AcConfrm == "T",
                    OrderKey = orderLink?.OrderKey,
                    OrderQId = orderLink?.OrderQId,
                    OrderPoints = orderLink?.AnPackQty,
                    IsBilled = !string.IsNullOrEmpty(invoiceKey),
                    IsBillable = isBillable
                };
            })
            .ToList();

        return result;
    }

    /// <summary>
    /// Retrieves the general cost sheet with 9-column model.
    /// Loads the core chronos data, then enriches it with case info
    /// (cost drv, task name, customers, lawyer).
    /// </summary>
    public List<GeneralCostSheetItemDto> GetGeneralCostSheet(GeneralCostSheetFilterRequest filter)
    {
        // The filter is read on every path below, so null is rejected up front.
        if (filter == null)
            throw new ArgumentNullException(nameof(filter));

        // Only case number, date from and resolved case lists go to the query. Everything else is
        // filtered after mapping.
        var entries = _tHeChronosManager.Get(BuildFilterRequest(filter)).ToList();
        var (linkedItems, invoicedItems, orderLinks, invoiceKeys, templateContent) = LoadChronosRelatedData(entries);
        var (caseInfo, customersByCase, clerkNames) = LoadCaseRelatedData(entries);

        // Deferred on purpose: the filters below compose onto it, and the single ToList at the end
        // runs the mapping once.
        var result = entries.Select(x =>
            MapGeneralCostSheetItem(x, linkedItems, invoicedItems, orderLinks, invoiceKeys,
                templateContent, caseInfo, customersByCase, clerkNames)
        ).AsEnumerable();

        // Apply keyword filter in-memory (searches taskName, cost drv, customers)
        if (!string.IsNullOrWhiteSpace(filter.Keyword))
        {
            // The match is a case-insensitive substring on task name, case number and the joined
            // customer string. Customers hold subject codes, not names.
            var keyword = filter.Keyword.Trim();
            result = result.Where(x =>
                (x.TaskName != null && x.TaskName.Contains(keyword, StringComparison.OrdinalIgnoreCase)) ||
                (x.CostDrv != null && x.CostDrv.Contains(keyword, StringComparison.OrdinalIgnoreCase)) ||
                (x.Customers != null && x.Customers.Contains(keyword, StringComparison.OrdinalIgnoreCase)));
        }

        // Apply order confirmed filter in-memory
        if (filter.IsConfirmed.HasValue)
        {
            // Entries without an order map to IsConfirmed false, so filtering on false also
            // returns entries that have no order.
            result = result.Where(x => x.IsConfirmed == filter.IsConfirmed.Value);
        }

        return result.ToList();
    }

    /// <summary>
    /// Loads set item mappings, invoiced items, order links, invoice keys, and billable status
    /// for a list of Chronos entries.
    /// </summary>
    private (
        Dictionary<int, CalendarLinkedItemInfo> linkedItems,
        Dictionary<int, THeChronosItem> invoicedItems,
        Dictionary<int, OrderLinkInfo> orderLinks,
        Dictionary<string, string> invoiceKeys,
        Dictionary<int, TemplateContentInfo> templateContent)
        LoadChronosRelatedData(List<THeChronos> items)
    {
        var linkedItems = GetLinkedItemsForEntries(items);
        var invoicedItems = LoadInvoicedItems(items);
        var calendarIds = GetCalendarQIds(items);
        var orderLinks = _calendarOrderLinkManager.GetLinkedOrdersForCalendars(calendarIds);
        var invoiceKeys = _calendarOrderLinkManager.GetInvoiceKeysForOrders(
            orderLinks.Values.GetDistinctOrderKeys());
        var templateContent = _taskTemplateManager.GetTemplateContentForCalendars(calendarIds);

        return (linkedItems, invoicedItems, orderLinks, invoiceKeys, templateContent);
    }

    /// <summary>
    /// Loads case info (title, description, lawyer), customers, and clerk names for a list of Chronos entries.
    /// </summary>
    private (Dictionary<string, (string caseTitle, string description, int clerkId)> caseInfo, Dictionary<string, string> customersByCase, Dictionary<int, string> clerkNames)
        LoadCaseRelatedData(List<THeChronos> items)
    {
        var costDrvs = GetDistinctCostDrvs(items);
        var caseInfo = LoadCaseInfo(costDrvs);
        var customersByCase = LoadCustomersByCase(costDrvs);
        // Distinct clerk ids keep the user lookup list short. Several cases often share one
        // lawyer.
        var clerkIds = caseInfo.Values.Select(x => x.clerkId).Distinct().ToList();
        var clerkNames = LoadClerkNames(clerkIds);

        return (caseInfo, customersByCase, clerkNames);
    }

    /// <summary>
    /// Builds a PerformedTasksFilterRequest from GeneralCostSheetFilterRequest.
    /// Only resolves subject/lawyer path when those params are provided.
    /// Complex in-memory filters are applied in GetGeneralCostSheet.
    /// </summary>
    private PerformedTasksFilterRequest BuildFilterRequest(GeneralCostSheetFilterRequest filter)
    {
        var request = new PerformedTasksFilterRequest
        {
            CaseNumber = filter.CaseNumber,
            DateFrom = filter.DateFrom
        };

        // Only customer participants are matched, with a case-insensitive comparison on the
        // subject code.
        var casesFromSubject = !string.IsNullOrEmpty(filter.Subject) ? ResolveSubjectCases(filter.Subject) : null;
        // The lawyer filter is skipped whenever a case number is given. The subject filter still
        // applies, and the case number narrows the result further.
        var casesFromLawyer = filter.LawyerIds?.Count > 0 && string.IsNullOrEmpty(filter.CaseNumber)
            ? ResolveLawyerCaseFilters(filter.LawyerIds) : null;

        // When both are set, keep only the intersection
        if (casesFromSubject != null && casesFromLawyer != null)
            request.Cases = casesFromSubject.Intersect(casesFromLawyer).ToList();
        else if (casesFromSubject != null)
            request.Cases = casesFromSubject;
        else if (casesFromLawyer != null)
            request.Cases = casesFromLawyer;

        return request;
    }

    /// <summary>
    /// Resolves case numbers (anCostDrv) that have participants with the given subject.
    /// Chain: subject → case participants (t_tm_cost_drv_tm_subj) → filter anCostDrv for t_he_chronos.
    /// </summary>
    private List<string> ResolveSubjectCases(string subject)
    {
        // Find cost drv participations related to Subject
        // then get all cost drv (anCostDrv) for those participations
        return _costDrvManager.GetAll()
            .Where(x => x.CostDrvTmSubj.Any(subj => subj.AcSubjType == "C" && subj.AcSubject.ToLower() == subject.ToLower()))
            .Select(x => x.AcCostDrv)
            .ToList();
    }

    /// <summary>
    /// Returns every case whose clerk id is in the list. An empty result means no case for those
    /// lawyers.
    /// </summary>
    private List<string> ResolveLawyerCaseFilters(List<int> lawyerIds)
    {
        // Find cost drivers whose clerk is one of the lawyerIds
        return _costDrvManager.GetAll()
            .Where(x => lawyerIds.Contains(x.AnClerk))
            .Select(x=>x.AcCostDrv)
            .ToList();
    }

    /// <summary>
    /// Batch loads chronos_item invoiced records for a list of calendar entries.
    /// </summary>
    private Dictionary<int, THeChronosItem> LoadInvoicedItems(List<THeChronos> chronosItems)
    {
        // Find chronos_item records whose AnId matches the chronos entry
        var ids = chronosItems.Select(x => x.AnId).ToList();
        // Several chronos_item records may share an AnId. Grouping keeps the first one, so
        // ToDictionary does not throw on duplicates.
        return _tHeChronosManager.GetChronosItems()
            .Where(x => ids.Contains(x.AnId))
            .GroupBy(x => x.AnId)
            .ToDictionary(g => g.Key, g => g.First());
    }

    /// <summary>
    /// Collects the distinct calendar ids set on the Chronos entries.
    /// </summary>
    private static List<int> GetCalendarQIds(List<THeChronos> items)
    {
        return items
            .Where(x => x.AnCalendarQId.HasValue && x.AnCalendarQId.Value > 0)
            .Select(x => x.AnCalendarQId!.Value)
            .Distinct()
            .ToList();
    }

    /// <summary>
    /// Collects the distinct non-empty cost drivers of the Chronos entries.
    /// </summary>
    private static List<string> GetDistinctCostDrvs(List<THeChronos> items)
    {
        return items
            .Select(x => x.AcCostDrv)
            .Where(x => !string.IsNullOrEmpty(x))
            .Distinct()
            .ToList();
    }

    /// <summary>
    /// Batch loads case info from THeCostDrv for a list of cost drivers.
    /// Returns Dictionary&lt;AcCostDrv, (CaseTitle, Description, ClerkId)&gt;.
    /// </summary>
    private Dictionary<string, (string caseTitle, string description, int clerkId)> LoadCaseInfo(List<string> costDrvs)
    {
        // AcCostDrv must be unique among cost drivers, or ToDictionary throws.
        return _costDrvManager.GetAll()
            .Where(x => costDrvs.Contains(x.AcCostDrv))
            .ToDictionary(
                x => x.AcCostDrv,
                x => (caseTitle: x.AcName ?? string.Empty, description: x.AcNote ?? string.Empty, clerkId: x.AnClerk));
    }

    /// <summary>
    /// Batch loads customer display strings for a list of cost drivers.
    /// Uses GetParticipantsByCases, then filters to AcSubjType = "C" (customer codes)
    /// and formats as comma-separated string.
    /// </summary>
    private Dictionary<string, string> LoadCustomersByCase(List<string> costDrvs)
    {
        // Only participants with AcSubjType "C" count as customers. Cases with none get no entry,
        // and the mapper then shows empty.
        var participants = _costDrvTmSubjManager.GetParticipantsByCases(costDrvs)
            .Where(x => x.AcSubjType == "C")
            .ToList();

        return participants
            .GroupBy(x => x.AcCostDrv)
            .ToDictionary(g => g.Key, g => JoinCustomerCodes(g));
    }

    /// <summary>
    /// Batch loads clerk/lawyer names from TPaUser by anUserId.
    /// Returns Dictionary&lt;UserId, FullName&gt;.
    /// </summary>
    private Dictionary<int, string> LoadClerkNames(IEnumerable<int> clerkIds)
    {
        // AnUserId must be unique among users, or ToDictionary throws. A clerk id of 0 may be in
        // the list, but ResolveLawyerName never uses it.
        return _tpaUserManager.Get()
            .Where(u => clerkIds.Contains(u.AnUserId))
            .ToDictionary(u => u.AnUserId, u => u.AcTitle ?? string.Empty);
    }

    /// <summary>
    /// Formats participant customer codes as a comma-separated string.
    /// Example: "4j7pvstu, 5k1qwxyz"
    /// </summary>
    private static string JoinCustomerCodes(IEnumerable<TTmCostDrvTmSubj> participants)
    {
        // Empty codes are dropped and duplicates collapsed. A case with only empty codes yields an
        // empty string.
        return string.Join(", ", participants
            .Select(p => p.AcSubject)
            .Where(s => !string.IsNullOrEmpty(s))
            .Distinct());
    }

    /// <summary>
    /// Resolves invoice key through the order link chain.
    /// Calendar entries are linked to orders by their calendar id;
    /// the invoice key is then looked up by the order key.
    /// </summary>
    private string ResolveInvoiceKey(THeChronos x, Dictionary<int, OrderLinkInfo> orderLinks,
        Dictionary<string, string> invoiceKeys, out OrderLinkInfo? orderLink)
    {
        // The out value is set before any return, so callers always get null or the found link.
        orderLink = null;

        // Get order link info for this calendar entry
        if (x.AnCalendarQId.HasValue && x.AnCalendarQId.Value > 0)
        {
            // TryGetValue leaves orderLink null when the calendar has no order.
            orderLinks.TryGetValue(x.AnCalendarQId.Value, out orderLink);
        }

        // Resolve invoice key through order
        if (string.IsNullOrEmpty(orderLink?.OrderKey) ||
            !invoiceKeys.TryGetValue(orderLink.OrderKey, out var invoiceKey))
        {
            return string.Empty;
        }

        return invoiceKey;
    }

    /// <summary>
    /// Maps a single Chronos entry to a GeneralCostSheetItemDto by resolving item name,
    /// case info, customers, lawyer; and checking order/invoice status.
    /// </summary>
    private GeneralCostSheetItemDto MapGeneralCostSheetItem(
        THeChronos x,
        Dictionary<int, CalendarLinkedItemInfo> linkedItems,
        Dictionary<int, THeChronosItem> invoicedItems,
        Dictionary<int, OrderLinkInfo> orderLinks,
        Dictionary<string, string> invoiceKeys,
        Dictionary<int, TemplateContentInfo> templateContent,
        Dictionary<string, (string caseTitle, string description, int clerkId)> caseInfo,
        Dictionary<string, string> customersByCase,
        Dictionary<int, string> clerkNames)
    {
        // Resolve entry context: linked item, invoiced item, time, and order link
        var (linkedItem, invoicedItem, usedTime, invoiceKey, orderLink) = ResolveItemContext(
            x, linkedItems, invoicedItems, orderLinks, invoiceKeys);

        var costDrv = x.AcCostDrv ?? string.Empty;
        // For an unknown case number, info is the default tuple, with null strings and clerk id 0.
        // That is why the title and description are null-coalesced and the lawyer resolves to
        // empty.
        caseInfo.TryGetValue(costDrv, out var info);

        return new GeneralCostSheetItemDto
        {
            QId = x.AnId,

            // Column 1 - Task: item name from SetItem via calendar link
            TaskName = linkedItem?.ItemName ?? string.Empty,

            // Column 2 - Time: parsed from acTime/adBegin/adDateOfSolution
            UsedTime = usedTime,

            // Column 3 - Points: from invoiced chronos item balance
            Points = invoicedItem?.AnBalance ?? 0,

            // Column 4 - Status: invoiced, order confirmed, billable if anBillable checked
            IsInvoiced = !string.IsNullOrEmpty(invoiceKey),
            IsConfirmed = orderLink != null && orderLink.AcConfrm == "T",
            IsBillable = ResolveIsBillable(x, templateContent),

            // Column 5 - Date
            Date = x.AdBegin,

            // Column 6 - Case Number: from acCostDrv
            CostDrv = costDrv,

            // Column 7 - Case Title: from cost drv name
            CaseTitle = info.caseTitle ?? string.Empty,

            //Description from cost drv note  
            Description = info.description ?? string.Empty,

            // Column 8 - Customers: from case participants (AcSubjType = "C")
            Customers = customersByCase.TryGetValue(costDrv, out var customers) ? customers : string.Empty,

            // Lawyer: resolved from clerk ID
            Lawyer = ResolveLawyerName(info, clerkNames)
        };
    }

    /// <summary>
    /// Resolves all derived data for a single Chronos entry: linked item name, invoiced item balance,
    /// parsed used time, invoice key, and order link - each derived from multiple source structures.
    /// </summary>
    private (CalendarLinkedItemInfo? linkedItem, THeChronosItem? invoicedItem, decimal usedTime, string invoiceKey, OrderLinkInfo? orderLink)
        ResolveItemContext(
            THeChronos x,
            Dictionary<int, CalendarLinkedItemInfo> linkedItems,
            Dictionary<int, THeChronosItem> invoicedItems,
            Dictionary<int, OrderLinkInfo> orderLinks,
            Dictionary<string, string> invoiceKeys)
    {
        var linkedItemKey = GetLinkedItemKey(x);
        linkedItems.TryGetValue(linkedItemKey, out var linkedItem);
        invoicedItems.TryGetValue(x.AnId, out var invoicedItem);

        var usedTime = ParseTimeToHours(x.AcTime, x.AdBegin, x.AdDateOfSolution);

        var invoiceKey = ResolveInvoiceKey(x, orderLinks, invoiceKeys, out var orderLink);

        return (linkedItem, invoicedItem, usedTime, invoiceKey, orderLink);
    }

    /// <summary>
    /// Resolves lawyer name from clerk ID. Returns empty string if clerk ID is 0 or user is not found.
    /// </summary>
    private static string ResolveLawyerName(
        (string caseTitle, string description, int clerkId) info,
        Dictionary<int, string> clerkNames)
    {
        // Clerk id 0 means no lawyer, so it is skipped before the lookup.
        return info.clerkId > 0 && clerkNames.TryGetValue(info.clerkId, out var name)
            ? name
            : string.Empty;
    }

    /// <summary>
    /// Resolves billable status from TTmTemplate.acContent cached data.
    /// Looks up the template content for the entry's calendar ID and checks the specific
    /// field/value pair that controls the billable checkbox in the UI.
    /// Returns true when the checkbox is checked (value "1"), false otherwise.
    /// </summary>
    private static bool ResolveIsBillable(THeChronos x,
        Dictionary<int, TemplateContentInfo> templateContent)
    {
        // Entries without a calendar id, or whose calendar has no template content, are never
        // billable. Id 0 is never loaded, so it also ends here.
        if (!x.AnCalendarQId.HasValue ||
            !templateContent.TryGetValue(x.AnCalendarQId.Value, out var content))
        {
            return false;
        }

        // Both the field name and the value must match exactly, with case-sensitive ordinal
        // comparison. A template whose content holds another field, or any value other than "1",
        // counts as not billable.
        return content.ContentField == BillableContentField && content.ContentValue == BillableContentValue;
    }

    public ManualPositionCreateResponse CreateManualPosition(ManualPositionCreateRequest request, int userId)
    {
        var chronos = _tHeChronosManager.CreateManualPosition(request, userId);
        // A null from the manager is the only failure signal. Exceptions from it are not caught
        // here.
        if (chronos != null)
        {
            return new ManualPositionCreateResponse
            {
                Success = true,
                ChronosId = chronos.AnId,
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
        // Resolve itemIdent to itemQId via SetItem table
        var itemQId = _setItemManager.GetItemQIdByIdent(itemIdent);
        // An ident with no SetItem returns false without touching the link table.
        if (itemQId <= 0)
            return false;

        return _calendarLinkManager.LinkCalendarToItem(calendarQId, itemQId, userId);
    }

    public bool UnlinkCalendarFromItem(int calendarQId)
    {
        return _calendarLinkManager.UnlinkCalendarFromItem(calendarQId);
    }

    public List<PerformedTaskItemModel> GetServiceItems()
    {
        var items = _setItemManager.GetServiceItems();
        // ProjectTo runs over an in-memory queryable here, so the mapping configuration must be
        // usable by projection.
        return _mapper.ProjectTo<PerformedTaskItemModel>(items.AsQueryable()).ToList();
    }

    public List<PerformedTaskItemModel> GetTaskTypes()
    {
        // Use SetOfItem = "7TM" for task types (materiálové položky)
        var items = _setItemManager.GetBySetOfItem(TaskTypeSetOfItem);
        return _mapper.ProjectTo<PerformedTaskItemModel>(items.AsQueryable()).ToList();
    }

    public PerformedTaskItemModel? GetPerformedTaskItemByIdent(string ident)
    {
        var result = _setItemManager.GetServiceItems().Where(x => x.AcIdent == ident);
        // The query is never null. The emptiness check runs it once, and projection runs it again
        // to take the first match.
        if (result is null || !result.Any()) return null;
        return _mapper.ProjectTo<PerformedTaskItemModel>(result).FirstOrDefault();
    }

    /// <summary>
    /// Gets linked items for calendar entries from t_he_calendar_link.
    /// Entries without a calendar id fall back to looking up the SetItem by acIdent from AcDescr.
    /// </summary>
    public Dictionary<int, CalendarLinkedItemInfo> GetLinkedItemsForEntries(List<THeChronos> entries)
    {
        // Get all calendar link entries where anCalendarQId is set
        var calendarIds = entries
            .Where(x => x.AnCalendarQId.HasValue && x.AnCalendarQId.Value > 0)
            .Select(x => x.AnCalendarQId!.Value)
            .Distinct();

        var linkedItems = _calendarLinkManager.GetLinkedItemsForCalendars(calendarIds);

        // Get unlinked entries (anCalendarQId is null or 0, which might still have anDescr set)
        var unlinkedEntries = entries
            .Where(x => (!x.AnCalendarQId.HasValue || x.AnCalendarQId.Value == 0) && !string.IsNullOrEmpty(x.AcDescr))
            .Select(x => x.AcDescr)
            .Distinct()
            .ToList();

        // Look up by anDescr as acIdent directly in SetItem table
        if (unlinkedEntries.Any())
        {
            // Service items are loaded once for the whole batch, and only when some entry needs
            // the AcDescr fallback.
            var allServiceItems = _setItemManager.GetServiceItems().ToList();
            foreach (var entry in entries
                         .Where(x => (!x.AnCalendarQId.HasValue || x.AnCalendarQId.Value == 0) &&
                                     !string.IsNullOrEmpty(x.AcDescr)))
            {
                // Entries without a calendar are keyed by their negated AnId, so they never meet a
                // calendar id. A key already present is kept and not overwritten by the fallback.
                if (!linkedItems.ContainsKey(-entry.AnId))
                {
                    // If several service items share an AcIdent, the first in returned order wins.
                    var setItem = allServiceItems.FirstOrDefault(s => s.AcIdent == entry.AcDescr);
                    if (setItem != null)
                    {
                        linkedItems[-entry.AnId] = new CalendarLinkedItemInfo
                        {
                            ItemQId = setItem.AnQid,
                            ItemIdent = setItem.AcIdent,
                            ItemName = setItem.AcName
                        };
                    }
                }
            }
        }

        return linkedItems;
    }

    /// <summary>
    /// Gets the key for looking up linked item - uses AnCalendarQId if available.
    /// </summary>
    public int GetLinkedItemKey(THeChronos entry)
    {
        // Calendar-linked entries are keyed by calendar id and all others by their negated AnId, in
        // one dictionary. This must match how GetLinkedItemsForEntries fills it, or lookups
        // silently miss.
        return entry.AnCalendarQId is > 0 ? entry.AnCalendarQId.Value : -entry.AnId;
    }

    /// <summary>
    /// Parses time from string or calculates from date difference.
    /// Validates that the result is at most 24 hours.
    /// </summary>
    public decimal ParseTimeToHours(string timeString, DateTime beginDate, DateTime? endDate)
    {
        // First priority: Parse from stored time string (t_he_chronos.acTime)
        if (!string.IsNullOrEmpty(timeString))
        {
            // Try the decimal hours format first (e.g. "7.75" hours)
            var decimalHours = AcTimeFormatHelper.TryParseAcTimeToDecimalHours(timeString);
            if (decimalHours.HasValue)
                return decimalHours.Value;

            // Tried only after the decimal-hours format fails, so "7.75" never reaches here.
            // "08:30" gives 8.5 hours. A parsed span over 24 hours is not returned and falls
            // through to the date difference.
            if (TimeSpan.TryParse(timeString, out var parsedTime))
            {
                // Validate: hours must not exceed 24 (typical for single day entry)
                if (parsedTime.TotalHours <= MaxHoursPerDay)
                {
                    return (decimal)parsedTime.TotalHours;
                }
            }
        }

        // Second priority: Calculate from date difference (if endDate provided and valid)
        if (endDate.HasValue && endDate.Value > beginDate)
        {
            var duration = endDate.Value - beginDate;
            if (duration.TotalHours <= MaxHoursPerDay)
            {
                return (decimal)duration.TotalHours;
            }
        }

        // Default: return 0 if no valid time information
        return decimal.Zero;
    }

    /// <summary>
    /// Loads subject names by subject codes.
    /// Delegated to SubjectManager for proper architecture (DB communication only via managers).
    /// </summary>
    public Dictionary<string, string> LoadSubjectNames(IEnumerable<THeChronos> entries)
    {
        var subjectIds = entries
            .Where(x => !string.IsNullOrEmpty(x.AcSubject))
            .Select(x => x.AcSubject)
            .Distinct()
            .ToList();

        var subjects = _subjectManager.GetByIds(subjectIds);
        // AcSubject must be unique in the returned subjects, or ToDictionary throws. AcName2 is
        // the name shown.
        return subjects.ToDictionary(s => s.AcSubject, s => s.AcName2);
    }

    /// <summary>
    /// Resolves subject name from subject code with fallback.
    /// </summary>
    public string ResolveSubjectName(string acSubject, Dictionary<string, string> subjects)
    {
        // Falls back to the code itself when no name was loaded, and to empty when the code is
        // null.
        return !string.IsNullOrEmpty(acSubject) && subjects.ContainsKey(acSubject)
            ? subjects[acSubject]
            : acSubject ?? string.Empty;
    }
}
