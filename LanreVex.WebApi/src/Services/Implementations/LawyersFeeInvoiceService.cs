/*
 * Creates and manages fee invoices for the time entries of one case, identified by costDrv. Each
 * public call reloads the case's entries and resolves their linked items and calendar-order links
 * through the injected managers. The call order follows the data: CreateOrders makes orders for
 * calendar entries that have none, ConfirmOrders marks them "T", and only entries whose order is
 * confirmed and not yet invoiced reach GetInvoicePreview or CreateInvoice. CreateInvoice builds
 * priced lines, creates the invoice header, adds the items, links them back to the orders and
 * recomputes the header sums. GetCaseInvoices lists the resulting invoices, and the remote
 * printing client prints them to PDF and fiscalizes them.
 */
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFClient.Interfaces;
using LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi.Services.Implementations;

public class LawyersFeeInvoiceService : ILawyersFeeInvoiceService
{
    private readonly ICostSheetService _costSheetService;
    private readonly ITHeChronosManager _tHeChronosManager;
    private readonly ISetItemManager _setItemManager;
    private readonly ICalendarOrderLinkManager _calendarOrderLinkManager;
    private readonly ITheMoveManager _theMoveManager;
    private readonly ITheMoveItemManager _theMoveItemManager;
    private readonly ITheOrderItemManager _theOrderItemManager;
    private readonly ISubjectManager _subjectManager;
    private readonly IWFApiPrintingClient _wfApiPrintingClient;
    private readonly ILogger<LawyersFeeInvoiceService> _logger;

    /// <summary>
    /// Used as the invoice header's DocType when the request sends none.
    /// </summary>
    private const string DefaultDocType = "0160";
    private const string DefaultWayOfSale = "K";
    /// <summary>
    /// Passed as Type to the contract price lookup in GetItemPrice.
    /// </summary>
    private const string ContractPriceType = "S";
    /// <summary>
    /// An invoice whose AcFiscStatus equals this counts as fiscalized. FiscalizeInvoice then
    /// returns early without a remote call, and PrintInvoiceInternal reports IsFiscalized.
    /// </summary>
    private const string FiscalStatusSuccess = "1";
    /// <summary>
    /// DateDue is the invoice date plus this many days.
    /// </summary>
    private const int DefaultPaymentDueDays = 30;
    private const string PdfExportExtension = ".pdf";
    private const string PdfContentType = "application/pdf";
    /// <summary>
    /// {0} is filled with costDrv when the request carries no note.
    /// </summary>
    private const string DefaultInvoiceNoteTemplate = "Lawyers Fee - Case {0}";
    private const string NoUnconfirmedOrders = "No unconfirmed orders found for this case.";
    private const string OrdersConfirmedFormat = "Successfully confirmed {0} order(s).";
    private static readonly decimal DefaultOrderPoints = 1m;

    public LawyersFeeInvoiceService(
        ICostSheetService costSheetService,
        ITHeChronosManager tHeChronosManager,
        ISetItemManager setItemManager,
        ICalendarOrderLinkManager calendarOrderLinkManager,
        ITheMoveManager theMoveManager,
        ITheMoveItemManager theMoveItemManager,
        ITheOrderItemManager theOrderItemManager,
        ISubjectManager subjectManager,
        IWFApiPrintingClient wfApiPrintingClient,
        ILogger<LawyersFeeInvoiceService> logger)
    {
        _costSheetService = costSheetService;
        _tHeChronosManager = tHeChronosManager;
        _setItemManager = setItemManager;
        _calendarOrderLinkManager = calendarOrderLinkManager;
        _theMoveManager = theMoveManager;
        _theMoveItemManager = theMoveItemManager;
        _theOrderItemManager = theOrderItemManager;
        _subjectManager = subjectManager;
        _wfApiPrintingClient = wfApiPrintingClient;
        _logger = logger;
    }

    /// <summary>
    /// Prices at dateFrom, or at the current time when dateFrom is null. The subject argument
    /// overrides each entry's own subject for the price lookup only; SubjectId still shows the
    /// entry's subject. A null or empty itemIdent keeps every linked item.
    /// </summary>
    public List<InvoicePreviewItem> GetInvoicePreview(
        string costDrv,
        string itemIdent,
        DateTime? dateFrom,
        DateTime? dateTo,
        string subject)
    {
        var entries = _tHeChronosManager.GetCostSheetItemsFiltered(costDrv, dateFrom, dateTo, null).ToList();

        // Order links and invoiced keys drive the non-invoiced filter; subject names are only for
        // display.
        var (linkedItems, orderLinks, invoicedOrderKeys) = LoadInvoiceData(entries);
        var subjects = _costSheetService.LoadSubjectNames(entries);

        // The linkedItems indexer in the itemIdent filter cannot miss, because
        // GetNonInvoicedEntries has already dropped entries whose linked-item key is absent.
        return GetNonInvoicedEntries(entries, linkedItems, orderLinks, invoicedOrderKeys)
            .Where(x => string.IsNullOrEmpty(itemIdent) || linkedItems[_costSheetService.GetLinkedItemKey(x)].ItemIdent == itemIdent)
            .Select(x => MapToPreviewItem(x, linkedItems, orderLinks, subjects, subject, dateFrom ?? DateTime.Now))
            .ToList();
    }

    /// <summary>
    /// Assumes the entry passed GetNonInvoicedEntries. Both dictionary indexers below would throw
    /// KeyNotFoundException otherwise, and AnCalendarQId would be null.
    /// </summary>
    private InvoicePreviewItem MapToPreviewItem(
        THeChronos entry,
        Dictionary<int, CalendarLinkedItemInfo> linkedItems,
        Dictionary<int, OrderLinkInfo> orderLinks,
        Dictionary<string, string> subjects,
        string subject,
        DateTime priceDate)
    {
        var linkedItem = linkedItems[_costSheetService.GetLinkedItemKey(entry)];
        var order = orderLinks[entry.AnCalendarQId!.Value];

        // A zero or negative pack quantity on the order falls back to one point.
        var quantity = order.AnPackQty > 0 ? order.AnPackQty : 1;
        var time = _costSheetService.ParseTimeToHours(entry.AcTime, entry.AdBegin, entry.AdDateOfSolution);
        var effectiveSubject = !string.IsNullOrEmpty(subject) ? subject : entry.AcSubject;

        var (price, rabate) = GetItemPrice(linkedItem.ItemIdent, effectiveSubject, priceDate, order.OrderKey);

        // Discount is a percentage. For example, quantity 2, price 50 and rabate 10 give ForPay =
        // 2 × 50 × 0.9 = 90. ShareOfCosts is fixed at 100, and every preview row starts selected
        // and confirmed.
        return new InvoicePreviewItem
        {
            ItemId = entry.AnId,
            Date = entry.AdBegin,
            SubjectId = entry.AcSubject ?? string.Empty,
            SubjectName = _costSheetService.ResolveSubjectName(entry.AcSubject, subjects),
            TaskIdent = linkedItem.ItemIdent,
            TaskName = linkedItem.ItemName,
            Points = quantity,
            Time = time,
            Price = price,
            Discount = rabate,
            ForPay = quantity * price * (1 - rabate / 100m),
            ShareOfCosts = 100,
            Note = entry.AcNote ?? string.Empty,
            IsSelected = true,
            IsConfirmed = true,
            OrderKey = order.OrderKey
        };
    }

    /// <summary>
    /// Collects the distinct positive calendar ids of the entries, loads their order links keyed by
    /// calendar id, and then asks which of those orders' keys already appear on an invoice. Entries
    /// with no calendar id simply have no entry in orderLinks.
    /// </summary>
    private (
        Dictionary<int, CalendarLinkedItemInfo> linkedItems,
        Dictionary<int, OrderLinkInfo> orderLinks,
        HashSet<string> invoicedOrderKeys
    ) LoadInvoiceData(List<THeChronos> chronosEntries)
    {
        var linkedItems = _costSheetService.GetLinkedItemsForEntries(chronosEntries);

        // Null, zero and negative calendar ids are dropped; Distinct makes each calendar be looked
        // up once.
        var calendarIds = chronosEntries
            .Where(x => x.AnCalendarQId.HasValue && x.AnCalendarQId.Value > 0)
            .Select(x => x.AnCalendarQId!.Value)
            .Distinct()
            .ToList();

        var orderLinks = _calendarOrderLinkManager.GetLinkedOrdersForCalendars(calendarIds);
        var allOrderKeys = orderLinks.Values.GetDistinctOrderKeys();
        var invoicedOrderKeys = _calendarOrderLinkManager.GetInvoicedOrderKeys(allOrderKeys);

        return (linkedItems, orderLinks, invoicedOrderKeys);
    }

    /// <summary>
    /// The result is lazy, so both filters run only when it is enumerated. An entry survives only
    /// if it has a linked item and IsNonInvoicedOrderEntry accepts it.
    /// </summary>
    private IEnumerable<THeChronos> GetNonInvoicedEntries(
        List<THeChronos> entries,
        Dictionary<int, CalendarLinkedItemInfo> linkedItems,
        Dictionary<int, OrderLinkInfo> orderLinks,
        HashSet<string> invoicedOrderKeys)
    {
        return entries
            .Where(x => linkedItems.ContainsKey(_costSheetService.GetLinkedItemKey(x)))
            .Where(x => IsNonInvoicedOrderEntry(x, orderLinks, invoicedOrderKeys));
    }

    /// <summary>
    /// Only IDs in request.ItemIds that also belong to the case are used; unknown IDs are ignored.
    /// With a non-empty Customers list, one invoice is attempted per customer with a non-blank
    /// subject. Otherwise a non-blank Receiver gets a single invoice, and with neither the call
    /// fails before anything is written.
    /// </summary>
    public CreateLawyersFeeInvoiceResponse CreateInvoice(
        string costDrv,
        CreateLawyersFeeInvoiceRequest request,
        int userId)
    {
        var chronosEntries = _tHeChronosManager.GetCostSheetItems(costDrv).ToList();

        var entries = chronosEntries
            .Where(x => request.ItemIds.Contains(x.AnId))
            .ToList();

        if (!entries.Any())
        {
            return new CreateLawyersFeeInvoiceResponse
            {
                Success = false,
                Message = "No valid entries found for the selected IDs"
            };
        }

        var (linkedItems, orderLinks, invoicedOrderKeys) = LoadInvoiceData(entries);

        // "T" makes BuildInvoiceItems emit one line per entry. Any other value groups the lines by
        // item ident.
        var isBillingFeeT = _calendarOrderLinkManager.GetBillingFeeForCostDrv(costDrv) == "T";

        var nonInvoicedEntries = GetNonInvoicedEntries(entries, linkedItems, orderLinks, invoicedOrderKeys).ToList();

        if (!nonInvoicedEntries.Any())
        {
            return new CreateLawyersFeeInvoiceResponse
            {
                Success = false,
                Message = "No confirmed, non-invoiced entries found for invoicing"
            };
        }

        var createdInvoiceKeys = new List<string>();
        var createdInvoiceDetails = new List<CreatedInvoiceDetail>();
        // Sums each created invoice's Amount. After creation that is the header's AnValue, without
        // VAT.
        decimal totalInvoicedAmount = 0;

        if (request.Customers != null && request.Customers.Any())
        {
            foreach (var customer in request.Customers)
            {
                // Blank subjects are skipped silently.
                if (string.IsNullOrWhiteSpace(customer.Subject)) continue;

                // The same nonInvoicedEntries list is passed to every customer's call.
                var result = CreateInvoiceForGroup(
                    costDrv, customer.Subject, nonInvoicedEntries,
                    linkedItems, orderLinks,
                    request.InvoiceDate, request.DocType, request.Note, isBillingFeeT, userId);

                // A null result means CreateInvoiceForGroup already logged the failure; that
                // customer is simply left out of the totals.
                if (result != null)
                {
                    createdInvoiceKeys.Add(result.InvoiceKey);
                    createdInvoiceDetails.Add(result);
                    totalInvoicedAmount += result.Amount;
                }
            }
        }
        else if (!string.IsNullOrWhiteSpace(request.Receiver))
        {
            var result = CreateInvoiceForGroup(
                costDrv, request.Receiver, nonInvoicedEntries,
                linkedItems, orderLinks,
                request.InvoiceDate, request.DocType, request.Note, isBillingFeeT, userId);

            if (result != null)
            {
                createdInvoiceKeys.Add(result.InvoiceKey);
                createdInvoiceDetails.Add(result);
                totalInvoicedAmount += result.Amount;
            }
        }
        else
        {
            return new CreateLawyersFeeInvoiceResponse
            {
                Success = false,
                Message = "No valid receiver found. Please add a customer to the case first."
            };
        }

        // Success is true as soon as one invoice was created, even if other customers' invoices
        // failed.
        return new CreateLawyersFeeInvoiceResponse
        {
            Success = createdInvoiceKeys.Any(),
            InvoiceKeys = createdInvoiceKeys,
            Message = createdInvoiceKeys.Any()
                ? $"Successfully created {createdInvoiceKeys.Count} invoice(s)"
                : "No invoices were created",
            InvoiceCount = createdInvoiceKeys.Count,
            TotalAmount = totalInvoicedAmount,
            InvoiceDetails = createdInvoiceDetails
        };
    }

    /// <summary>
    /// Follows entries to orders and then to invoices. AcLinkDoc on each chronos item is used as an
    /// order key. The orders are mapped to invoice keys, and each invoice header is loaded and
    /// mapped to a DTO. An empty list is returned when no entry links an order or no order has an
    /// invoice.
    /// </summary>
    public List<CaseInvoiceDto> GetCaseInvoices(string costDrv)
    {
        var chronosEntries = _tHeChronosManager.GetCostSheetItems(costDrv).ToList();
        var chronosIds = chronosEntries.Select(x => x.AnId).ToList();

        var chronosItems = _tHeChronosManager.GetChronosItems()
            .Where(x => chronosIds.Contains(x.AnId))
            .ToList();

        var orderKeys = chronosItems
            .Where(x => !string.IsNullOrEmpty(x.AcLinkDoc))
            .Select(x => x.AcLinkDoc!)
            .Distinct()
            .ToList();

        if (!orderKeys.Any())
            return new List<CaseInvoiceDto>();

        var orderInvoiceMap = _calendarOrderLinkManager.GetInvoiceKeysForOrders(orderKeys);
        // Several orders can point to one invoice; Distinct lists each invoice once.
        var moveKeys = orderInvoiceMap.Values.Distinct().ToList();

        if (!moveKeys.Any())
            return new List<CaseInvoiceDto>();

        var results = new List<CaseInvoiceDto>();

        foreach (var moveKey in moveKeys)
        {
            var move = _theMoveManager.GetById(moveKey);
            // Keys whose invoice can no longer be loaded are skipped rather than failing the whole
            // list.
            if (move == null) continue;

            // IsPosted is true only for AcPosted "T". IsFiscalized depends only on a non-empty
            // fiscal print number, not on AcFiscStatus.
            results.Add(new CaseInvoiceDto
            {
                InvoiceKey = move.AcKey,
                DocType = move.AcDocType,
                DocTypeName = move.AcDocTypeNavigation?.AcName,
                InvoiceDate = move.AdDateInv,
                Receiver = move.AcReceiver,
                ReceiverName = move.AcReceiverNavigation?.AcName2,
                Value = move.AnValue,
                Vat = move.AnVat,
                ForPay = move.AnForPay,
                Currency = move.AcCurrency,
                Status = move.AcVerifyStatus,
                IsPosted = move.AcPosted == "T",
                IsFiscalized = !string.IsNullOrEmpty(move.AcFiskPrintNo),
                FiscalPrintNo = move.AcFiskPrintNo,
                Note = move.AcNote,
                ItemCount = move.THeMoveItem?.Count ?? 0,
                DateCreated = move.AdTimeIns
            });
        }

        // Newest invoice date first.
        return results.OrderByDescending(x => x.InvoiceDate).ToList();
    }

    /// <summary>
    /// A null request or an empty ChronosIds list means all case entries are used. Only calendar
    /// ids that still have no order get new orders. The steps must run in this order: the order
    /// links read by BuildOrderDetails exist only after ExecuteOrderCreation. Points must also be
    /// synced from the chronos balance before the links are saved with them.
    /// </summary>
    public CreateOrdersResponse CreateOrders(
        string costDrv,
        CreateOrdersRequest request,
        int userId)
    {
        var chronosEntries = _tHeChronosManager.GetCostSheetItemsFiltered(costDrv, null, null, null).ToList();

        if (request?.ChronosIds != null && request.ChronosIds.Any())
        {
            chronosEntries = chronosEntries
                .Where(x => request.ChronosIds.Contains(x.AnId))
                .ToList();
        }

        if (!chronosEntries.Any())
        {
            // Also reached when none of the requested ChronosIds belong to the case.
            return CreateOrdersFailure("No chronos entries found for this case");
        }

        var calendarIds = GetUnlinkedCalendarIds(chronosEntries);

        if (!calendarIds.Any())
        {
            return CreateOrdersFailure("All entries already have orders created.");
        }

        ExecuteOrderCreation(costDrv, request, calendarIds);

        var (orderKeys, orderDetails) = BuildOrderDetails(calendarIds, chronosEntries);

        SyncChronosPointsToOrders(orderDetails);
        SaveOrderChronosLinks(orderDetails, userId);

        var ordersConfirmed = AutoConfirmIfRequested(request, orderKeys, userId);

        // ItemCount is set to the number of orders, the same value as OrderCount.
        return new CreateOrdersResponse
        {
            Success = orderKeys.Any(),
            OrderKeys = orderKeys,
            Message = orderKeys.Any()
                ? $"Successfully created {orderKeys.Count} order(s)"
                : "No orders were created",
            OrderCount = orderKeys.Count,
            ItemCount = orderKeys.Count,
            OrderDetails = orderDetails,
            OrdersConfirmed = ordersConfirmed
        };
    }

    /// <summary>
    /// With explicit chronos IDs, creation runs once per unlinked calendar id. Otherwise a single
    /// case-wide call is made with costDrv only.
    /// </summary>
    private void ExecuteOrderCreation(string costDrv, CreateOrdersRequest request, List<int> unlinkedCalendarIds)
    {
        if (request?.ChronosIds != null && request.ChronosIds.Any())
        {
            foreach (var calendarId in unlinkedCalendarIds)
            {
                _calendarOrderLinkManager.ExecuteCreateOrdersFromCalendar(costDrv, calendarId);
            }
        }
        else
        {
            _calendarOrderLinkManager.ExecuteCreateOrdersFromCalendar(costDrv);
        }
    }

    /// <summary>
    /// Reads back the links for the calendar ids that had no order before creation. Each link is
    /// paired with the first case entry on the same calendar. ChronosId is 0 when no entry matches,
    /// and such details are later skipped by both the sync and the link save.
    /// </summary>
    private (List<string> orderKeys, List<CreatedOrderDetail> orderDetails) BuildOrderDetails(List<int> unlinkedCalendarIds, List<THeChronos> chronosEntries)
    {
        var linkedOrders = _calendarOrderLinkManager.GetLinkedOrdersForCalendars(unlinkedCalendarIds);

        var orderKeys = new List<string>();
        var orderDetails = new List<CreatedOrderDetail>();

        foreach (var link in linkedOrders)
        {
            var chronosEntry = chronosEntries.FirstOrDefault(x => x.AnCalendarQId == link.Key);

            orderKeys.Add(link.Value.OrderKey);
            orderDetails.Add(new CreatedOrderDetail
            {
                OrderKey = link.Value.OrderKey,
                OrderQId = link.Value.OrderQId,
                CalendarQId = link.Key,
                ChronosId = chronosEntry?.AnId ?? 0,
                Points = link.Value.AnPackQty
            });
        }

        return (orderKeys, orderDetails);
    }

    private void SyncChronosPointsToOrders(List<CreatedOrderDetail> orderDetails)
    {
        var chronosIds = orderDetails
            .Where(d => d.ChronosId > 0)
            .Select(d => d.ChronosId)
            .ToList();

        if (!chronosIds.Any()) return;

        // Grouping by AnId keeps one balance per chronos id, taking the first item's, so duplicate
        // rows cannot break ToDictionary.
        var chronosBalances = _tHeChronosManager.GetChronosItems()
            .Where(x => chronosIds.Contains(x.AnId) && x.AnBalance > 0)
            .GroupBy(x => x.AnId)
            .ToDictionary(g => g.Key, g => g.First().AnBalance);

        foreach (var detail in orderDetails)
        {
            if (chronosBalances.TryGetValue(detail.ChronosId, out var balance) && balance > 0)
            {
                _theOrderItemManager.UpdatePackQty(detail.OrderKey, 1, balance.Value);
                detail.Points = balance.Value;
            }
        }
    }

    /// <summary>
    /// Records which chronos entry each order came from, with the points and user. Details without
    /// a matched entry are left out, and the save is skipped when nothing remains.
    /// </summary>
    private void SaveOrderChronosLinks(List<CreatedOrderDetail> orderDetails, int userId)
    {
        var links = orderDetails
            .Where(d => d.ChronosId > 0)
            .Select(d => new OrderChronosLinkModel
            {
                ChronosId = d.ChronosId,
                OrderKey = d.OrderKey,
                Points = d.Points,
                UserId = userId
            })
            .ToList();

        if (links.Any())
        {
            _tHeChronosManager.SaveOrderLinks(links);
        }
    }

    /// <summary>
    /// Keeps distinct positive calendar ids, then lets the manager return those that have no order
    /// yet.
    /// </summary>
    private List<int> GetUnlinkedCalendarIds(List<THeChronos> entries)
    {
        var calendarIds = entries
            .Where(x => x.AnCalendarQId.HasValue && x.AnCalendarQId.Value > 0)
            .Select(x => x.AnCalendarQId!.Value)
            .Distinct()
            .ToList();

        return _calendarOrderLinkManager.GetUnlinkedCalendarIds(calendarIds);
    }

    /// <summary>
    /// Returns true only when confirmation was requested and orders exist. The manager's return
    /// value is not checked here.
    /// </summary>
    private bool AutoConfirmIfRequested(CreateOrdersRequest request, List<string> orderKeys, int userId)
    {
        if (request?.AutoConfirm != true || !orderKeys.Any())
        {
            return false;
        }

        _calendarOrderLinkManager.ConfirmOrders(orderKeys, userId);
        return true;
    }

    private static CreateOrdersResponse CreateOrdersFailure(string message) => new()
    {
        Success = false,
        Message = message,
        OrderCount = 0,
        ItemCount = 0
    };

    /// <summary>
    /// Confirms every order linked to the case's calendar entries that is not already "T" and has a
    /// non-empty key, each key once. Success reflects the count the manager reports, not the number
    /// of keys sent.
    /// </summary>
    public ConfirmOrdersResponse ConfirmOrders(string costDrv, int userId)
    {
        var chronosEntries = _tHeChronosManager.GetCostSheetItemsFiltered(costDrv, null, null, null).ToList();

        var calendarIds = chronosEntries
            .Where(x => x.AnCalendarQId.HasValue && x.AnCalendarQId.Value > 0)
            .Select(x => x.AnCalendarQId!.Value)
            .Distinct()
            .ToList();

        var linkedOrders = _calendarOrderLinkManager.GetLinkedOrdersForCalendars(calendarIds);

        var orderKeysToConfirm = linkedOrders.Values
            .Where(o => o.AcConfrm != "T" && !string.IsNullOrEmpty(o.OrderKey))
            .Select(o => o.OrderKey)
            .Distinct()
            .ToList();

        if (!orderKeysToConfirm.Any())
        {
            return new ConfirmOrdersResponse
            {
                Success = false,
                ConfirmedCount = 0,
                Message = NoUnconfirmedOrders
            };
        }

        var confirmedCount = _calendarOrderLinkManager.ConfirmOrders(orderKeysToConfirm, userId);

        return new ConfirmOrdersResponse
        {
            Success = confirmedCount > 0,
            ConfirmedCount = confirmedCount,
            Message = string.Format(OrdersConfirmedFormat, confirmedCount)
        };
    }

    /// <summary>
    /// Sets the pack quantity of order line AnNo and then the points of the chronos entries tied to
    /// the same order key. It returns the quantity reported by the order item manager. Any
    /// exception from either step is rethrown wrapped, with the order key in the message.
    /// </summary>
    public decimal UpdateOrderPoints(UpdateOrderPointsRequest request)
    {
        try
        {
            var updatedQuantity = _theOrderItemManager.UpdatePackQty(request.OrderKey, request.AnNo, request.Points);
            _tHeChronosManager.UpdatePointsByOrderKey(request.OrderKey, request.Points);
            return updatedQuantity;
        }
        catch (Exception ex)
        {
            throw new InvalidOperationException($"Failed to update order points for order {request.OrderKey}", ex);
        }
    }

    /// <summary>
    /// An unknown key fails without a remote call. An invoice already at status "1" returns success
    /// with its stored fiscal number and is not sent again.
    /// </summary>
    public async Task<FiscalizationResult> FiscalizeInvoice(string invoiceKey, WFApiData wfApiData, int userId)
    {
        var invoice = _theMoveManager.GetById(invoiceKey);
        if (invoice == null)
        {
            return new FiscalizationResult
            {
                Success = false,
                InvoiceKey = invoiceKey,
                Error = "Invoice not found"
            };
        }

        if (invoice.AcFiscStatus == FiscalStatusSuccess)
        {
            return new FiscalizationResult
            {
                Success = true,
                InvoiceKey = invoiceKey,
                Message = "Invoice already fiscalized",
                FiscalNumber = invoice.AcFiskPrintNo
            };
        }

        var fiscalizeResult = await _wfApiPrintingClient.FiscalizeInvoice(wfApiData, new FiscalizationRequest
        {
            DocumentKey = invoiceKey,
            OperatorId = userId
        });

        if (fiscalizeResult.Result)
        {
            // The header loaded above was read before the remote call, so it is read again for the
            // fiscal print number. Jir and Zki come straight from the client's result.
            invoice = _theMoveManager.GetById(invoiceKey);
            return new FiscalizationResult
            {
                Success = true,
                InvoiceKey = invoiceKey,
                Message = "Invoice fiscalized successfully",
                FiscalNumber = invoice?.AcFiskPrintNo,
                Jir = fiscalizeResult.RetControlCode,
                Zki = fiscalizeResult.ControlCode
            };
        }

        return new FiscalizationResult
        {
            Success = false,
            InvoiceKey = invoiceKey,
            Error = fiscalizeResult.Error ?? fiscalizeResult.Errors ?? "Fiscalization failed"
        };
    }

    /// <summary>
    /// Print only; the result never reports IsFiscalized, even for an invoice fiscalized earlier.
    /// </summary>
    public async Task<PrintInvoiceResult> PrintInvoice(string invoiceKey, string reportType, WFApiData wfApiData, int userId)
    {
        return await PrintInvoiceInternal(invoiceKey, reportType, wfApiData, userId, fiscalize: false);
    }

    /// <summary>
    /// Asks the printing service to fiscalize as part of the same print request.
    /// </summary>
    public async Task<PrintInvoiceResult> PrintAndFiscalizeInvoice(string invoiceKey, string reportType, WFApiData wfApiData, int userId)
    {
        return await PrintInvoiceInternal(invoiceKey, reportType, wfApiData, userId, fiscalize: true);
    }

    /// <summary>
    /// Requests a PDF export of the invoice with the given report key; a null report type is sent
    /// as an empty string. Success depends only on receiving a non-empty byte stream, which is
    /// returned as Base64. When fiscalizing, the fiscal state is taken from the re-read header, not
    /// from the print result.
    /// </summary>
    private async Task<PrintInvoiceResult> PrintInvoiceInternal(string invoiceKey, string reportType, WFApiData wfApiData, int userId, bool fiscalize)
    {
        var invoice = _theMoveManager.GetById(invoiceKey);
        if (invoice == null)
        {
            return new PrintInvoiceResult
            {
                Success = false,
                InvoiceKey = invoiceKey,
                Error = "Invoice not found"
            };
        }

        var printResult = await _wfApiPrintingClient.GetPrintByAcKey(wfApiData, new PrintingAcKeyRequest
        {
            DocumentKey = invoiceKey,
            ReportKey = reportType ?? string.Empty,
            ExportExt = PdfExportExtension,
            Fiscalize = fiscalize,
            OperatorId = userId
        }, null);

        // Matches only a non-null stream with at least one byte; an empty stream falls to the
        // failure result.
        if (printResult.Stream is { Length: > 0 })
        {
            if (fiscalize)
            {
                invoice = _theMoveManager.GetById(invoiceKey);
            }

            return new PrintInvoiceResult
            {
                Success = true,
                InvoiceKey = invoiceKey,
                PdfBase64 = Convert.ToBase64String(printResult.Stream),
                ContentType = printResult.ContentType ?? PdfContentType,
                IsFiscalized = fiscalize && invoice?.AcFiscStatus == FiscalStatusSuccess,
                FiscalNumber = fiscalize ? invoice?.AcFiskPrintNo : null
            };
        }

        return new PrintInvoiceResult
        {
            Success = false,
            InvoiceKey = invoiceKey,
            Error = printResult.Error ?? "Failed to generate PDF"
        };
    }

    private (decimal price, decimal rebat) GetItemPrice(string itemIdent, string subject, DateTime date, string? orderKey = null)
    {
        // Priority 1: Contract price for the subject
        if (!string.IsNullOrEmpty(subject))
        {
            var contractPriceResult = _setItemManager.GetItemContractPrice(new GetItemContractPriceRequest
            {
                Ident = itemIdent,
                Subject = subject,
                Date = date,
                Type = ContractPriceType
            });

            if (contractPriceResult != null && contractPriceResult.Price > 0)
            {
                return (contractPriceResult.Price, contractPriceResult.Rebat);
            }
        }

        // Priority 2: Price from the order item
        if (!string.IsNullOrEmpty(orderKey))
        {
            var orderItem = _theOrderItemManager.GetByAcKey(orderKey, 1);
            if (orderItem != null && orderItem.AnPrice > 0)
            {
                return ((decimal)orderItem.AnPrice, 0m);
            }
        }

        // Priority 3: Fall back to sale price from item master
        var item = _setItemManager.Get().FirstOrDefault(x => x.AcIdent == itemIdent);
        // An ident missing from the item master prices at 0.
        return (item?.AnSalePrice ?? 0, 0m);
    }

    /// <summary>
    /// Drops entries without a linked item and attaches the order link when one exists. Quantity is
    /// the order's pack quantity, or 1 when there is no order or its quantity is not positive.
    /// firstOrderKey is the key of the first entry with an order, in input order, and becomes the
    /// invoice header's Order. It stays null when no entry has an order.
    /// </summary>
    private (
        List<(THeChronos entry, CalendarLinkedItemInfo linked, OrderLinkInfo? order, decimal qty)> entryData,
        string firstOrderKey
    ) PrepareEntryData(
        List<THeChronos> entries,
        Dictionary<int, CalendarLinkedItemInfo> linkedItems,
        Dictionary<int, OrderLinkInfo> orderLinks)
    {
        var entryData = new List<(THeChronos entry, CalendarLinkedItemInfo linked, OrderLinkInfo? order, decimal qty)>();
        string? firstOrderKey = null;

        foreach (var entry in entries)
        {
            var linkedItemKey = _costSheetService.GetLinkedItemKey(entry);

            if (!linkedItems.TryGetValue(linkedItemKey, out var linkedItem))
                continue;

            OrderLinkInfo? orderInfo = null;
            if (entry.AnCalendarQId.HasValue && entry.AnCalendarQId.Value > 0)
            {
                orderLinks.TryGetValue(entry.AnCalendarQId.Value, out orderInfo);
            }

            var quantity = orderInfo != null && orderInfo.AnPackQty > 0 ? orderInfo.AnPackQty : 1;

            if (firstOrderKey == null && orderInfo != null)
            {
                firstOrderKey = orderInfo.OrderKey;
            }

            entryData.Add((entry, linkedItem, orderInfo, quantity));
        }

        return (entryData, firstOrderKey)!;
    }

    /// <summary>
    /// The two result lists are parallel by index: itemOrderKeysList[i] holds the orders behind
    /// invoiceItems[i], which AddItemsAndLinkOrders relies on. Line numbers start at 1 and follow
    /// the output order.
    /// </summary>
    private (
        List<InvoiceItemUpdateData> invoiceItems,
        List<List<(string orderKey, decimal qty)>> itemOrderKeysList,
        decimal totalAmount
    ) BuildInvoiceItems(
        List<(THeChronos entry, CalendarLinkedItemInfo linked, OrderLinkInfo? order, decimal qty)> entryData,
        string receiver,
        DateTime invoiceDate,
        string costDrv,
        bool isBillingFeeT)
    {
        var invoiceItems = new List<InvoiceItemUpdateData>();
        var itemOrderKeysList = new List<List<(string orderKey, decimal qty)>>();
        decimal totalAmount = 0;
        int itemNo = 1;

        // One line per entry, each priced with that entry's own order.
        if (isBillingFeeT)
        {
            foreach (var e in entryData)
            {
                var (price, rebat) = GetItemPrice(e.linked.ItemIdent, receiver, invoiceDate, e.order?.OrderKey);
                // The rebate is a percentage. For example, quantity 2, price 100 and rebate 20 add
                // 2 × 100 × 0.8 = 160.
                totalAmount += e.qty * price * (1 - rebat / 100);

                invoiceItems.Add(new InvoiceItemUpdateData
                {
                    AnNo = itemNo++,
                    Ident = e.linked.ItemIdent,
                    Name = e.linked.ItemName,
                    Quantity = e.qty,
                    Price = price,
                    Rabate = rebat,
                    CostDrv = costDrv,
                    Note = e.entry.AcNote ?? ""
                });

                // The order key can be null here; AddItemsAndLinkOrders skips empty keys.
                itemOrderKeysList.Add(new List<(string, decimal)> { (e.order?.OrderKey!, e.qty) });
            }
        }
        else
        {
            // One line per item ident, holding the summed quantity. It takes its price, name and
            // note from the group's first entry. For example, three entries of one ident with
            // quantities 1, 2 and 0.5 become one line of 3.5. That line keeps three (orderKey,
            // qty) pairs, so each order is still linked with its own share.
            var groupedData = entryData.GroupBy(x => x.linked.ItemIdent);

            foreach (var group in groupedData)
            {
                var first = group.First();
                var totalQty = group.Sum(x => x.qty);
                var (price, rebat) = GetItemPrice(first.linked.ItemIdent, receiver, invoiceDate, first.order?.OrderKey);
                totalAmount += totalQty * price * (1 - rebat / 100);

                invoiceItems.Add(new InvoiceItemUpdateData
                {
                    AnNo = itemNo++,
                    Ident = first.linked.ItemIdent,
                    Name = first.linked.ItemName,
                    Quantity = totalQty,
                    Price = price,
                    Rabate = rebat,
                    CostDrv = costDrv,
                    Note = first.entry.AcNote ?? ""
                });

                itemOrderKeysList.Add(group.Where(x => x.order != null && !string.IsNullOrEmpty(x.order.OrderKey))
                    .Select(x => (x.order!.OrderKey, x.qty)).ToList());
            }
        }

        return (invoiceItems, itemOrderKeysList, totalAmount);
    }

    /// <summary>
    /// An entry counts as invoiceable only when it has a positive calendar id, that calendar has an
    /// order link, the order is confirmed ("T"), and the order's key is not already on an invoice.
    /// </summary>
    private static bool IsNonInvoicedOrderEntry(
        THeChronos entry,
        Dictionary<int, OrderLinkInfo> orderLinks,
        HashSet<string> invoicedOrderKeys)
    {
        if (!entry.AnCalendarQId.HasValue || entry.AnCalendarQId.Value <= 0)
            return false;

        if (!orderLinks.ContainsKey(entry.AnCalendarQId.Value))
            return false;

        var orderInfo = orderLinks[entry.AnCalendarQId.Value];
        if (orderInfo.AcConfrm != "T")
            return false;

        return !invoicedOrderKeys.Contains(orderInfo.OrderKey);
    }

    private void AddItemsAndLinkOrders(
        string invoiceKey,
        List<InvoiceItemUpdateData> invoiceItems,
        List<List<(string orderKey, decimal qty)>> itemOrderKeysList,
        THeMove move,
        int userId)
    {
        for (int i = 0; i < invoiceItems.Count; i++)
        {
            var item = invoiceItems[i];
            // The key is only known after the header exists, so it is stamped onto each line here.
            item.AcKey = invoiceKey;
            var updateResult = _theMoveItemManager.UpdateInvoiceItem(item, move, userId, true);

            if (!string.IsNullOrEmpty(updateResult?.Error))
            {
                _logger.LogError(
                    "Failed to add invoice item {AnNo} to {InvoiceKey}: {Error}",
                    item.AnNo, invoiceKey, updateResult.Error);
                continue;
            }

            if (updateResult != null && updateResult.AnNo > 0 && i < itemOrderKeysList.Count)
            {
                foreach (var (orderKey, qty) in itemOrderKeysList[i])
                {
                    if (!string.IsNullOrEmpty(orderKey))
                    {
                        _calendarOrderLinkManager.LinkInvoiceItemToOrderItem(invoiceKey, updateResult.AnNo, orderKey, 1, qty, userId);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns null, after logging, when no line could be built, the header creation throws, the
    /// returned key is empty, or the new header cannot be read back. Steps run in a fixed order:
    /// create the header, read it back for the item update, add items and link orders, save the
    /// link changes, recompute sums, then read the final totals.
    /// </summary>
    private CreatedInvoiceDetail? CreateInvoiceForGroup(
        string costDrv,
        string receiver,
        List<THeChronos> entries,
        Dictionary<int, CalendarLinkedItemInfo> linkedItems,
        Dictionary<int, OrderLinkInfo> orderLinks,
        DateTime invoiceDate,
        string? docType,
        string? note,
        bool isBillingFeeT,
        int userId)
    {
        // Get subject/receiver info
        var subjectInfo = _subjectManager.GetById(receiver);
        // An unknown subject falls back to the raw receiver id as name and an empty address.
        var receiverName = subjectInfo?.AcName2 ?? receiver;
        var receiverAddress = subjectInfo?.AcAddress ?? "";

        var (entryData, firstOrderKey) = PrepareEntryData(entries, linkedItems, orderLinks);

        // The receiver, not the entry's subject, is used for contract price lookups.
        var (invoiceItems, itemOrderKeysList, totalAmount) = BuildInvoiceItems(entryData, receiver, invoiceDate, costDrv, isBillingFeeT);

        if (!invoiceItems.Any()) return null;

        var invoiceCreateData = new InvoiceCreateData
        {
            ReceiverId = receiver,
            ReceiverAddress = receiverAddress,
            DocType = docType ?? DefaultDocType,
            Date = invoiceDate,
            InvoiceDate = invoiceDate,
            TaxDate = invoiceDate,
            DateDue = invoiceDate.AddDays(DefaultPaymentDueDays),
            WayOfSale = DefaultWayOfSale,
            ClerkId = userId,
            Note = note ?? string.Format(DefaultInvoiceNoteTemplate, costDrv),
            Order = firstOrderKey,
            InvoiceItems = invoiceItems
        };

        LanreVex.WebApiDomain.ProcedureModels.InvoiceProcedureResponse createResult;
        try
        {
            createResult = _theMoveManager.CreateInvoice(invoiceCreateData);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to create invoice for case {CostDrv}", costDrv);
            return null;
        }

        if (createResult == null || string.IsNullOrEmpty(createResult.AcKey))
        {
            _logger.LogError("Invoice creation returned empty key for case {CostDrv}: {Error}", costDrv, createResult?.Error ?? "Unknown error");
            return null;
        }

        var invoiceKey = createResult.AcKey;

        var move = _theMoveManager.GetById(invoiceKey);
        if (move == null)
        {
            _logger.LogError("Invoice created but could not retrieve it: {InvoiceKey}", invoiceKey);
            return null;
        }

        AddItemsAndLinkOrders(invoiceKey, invoiceItems, itemOrderKeysList, move, userId);

        // Commits the calendar link manager's pending changes after every item has been added and
        // linked.
        _calendarOrderLinkManager.SaveChanges();

        // Header totals are recomputed only after all items exist, so the following read sees the
        // final sums.
        _theMoveManager.MoveUpdateSum(invoiceKey, userId);

        var updatedMove = _theMoveManager.GetById(invoiceKey);
        decimal totalVat = 0;
        // When the re-read works, its AnValue replaces the locally computed total. Otherwise the
        // local total is kept and VAT counts as 0.
        if (updatedMove != null)
        {
            totalAmount = updatedMove.AnValue;
            totalVat = updatedMove.AnVat;
        }

        return new CreatedInvoiceDetail
        {
            InvoiceKey = invoiceKey,
            Receiver = receiver,
            ReceiverName = receiverName,
            Amount = totalAmount,
            AmountWithVat = totalAmount + totalVat,
            ItemCount = invoiceItems.Count,
            IsFiscalized = false,
            FiscalizationError = null
        };
    }
}
