/*
 * Exposes lawyer's fee invoicing endpoints, each of which makes one call to the invoice service.
 * Most of them first check the case number or order key and answer 400 when it is missing. They
 * then take the user id from the claims, plus the API data built from the claims and the session
 * cache for printing and fiscalization. The service result is passed on in a 200. Any exception is
 * caught, logged through LogError with its message and a key identifying the request, and turned
 * into a 500 with a failure body. Successful invoice, order and confirmation creation is also
 * recorded through LogInfo.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces;

namespace LanreVex.WebApi.Controllers;

/// <summary>
/// Controller for lawyer's fee invoicing operations.
/// Handles invoice preview, creation, orders creation and invoice management.
/// </summary>
[Authorize]
[Route("api/[controller]")]
public class LawyersFeeInvoiceController : PantheonController
{
    /// <summary>
    /// CostDrvRequired is used only by GetInvoicePreview, and ConfirmOrdersError only by the
    /// ConfirmOrders catch block; the other endpoints write their messages inline.
    /// </summary>
    private const string CostDrvRequired = "Case number (costDrv) is required";
    private const string ConfirmOrdersError = "Error confirming orders";
    private readonly ILawyersFeeInvoiceService _lawyersFeeInvoiceService;
    private readonly ILogger<LawyersFeeInvoiceController> _logger;
    /// <summary>
    /// Used only to build the API data for the print and fiscalization endpoints.
    /// </summary>
    private readonly ISessionCache _sessionCache;

    public LawyersFeeInvoiceController(
        ILawyersFeeInvoiceService lawyersFeeInvoiceService,
        ILogger<LawyersFeeInvoiceController> logger,
        ISessionCache sessionCache)
    {
        _lawyersFeeInvoiceService = lawyersFeeInvoiceService;
        _logger = logger;
        _sessionCache = sessionCache;
    }

    /// <summary>
    /// Get invoice preview data for filtering, sorting and removing records.
    /// </summary>
    /// <param name="costDrv">Case cost number</param>
    /// <param name="itemIdent">Optional filter: partial word filter for Predmet</param>
    /// <param name="dateFrom">Optional filter: start date</param>
    /// <param name="dateTo">Optional filter: end date</param>
    /// <param name="subject">Optional filter: comma-separated entry types</param>
    [HttpGet("invoice-preview/{costDrv}")]
    public ActionResult<IEnumerable<InvoicePreviewItem>> GetInvoicePreview(
        string costDrv,
        [FromQuery] string? itemIdent = null,
        [FromQuery] DateTime? dateFrom = null,
        [FromQuery] DateTime? dateTo = null,
        [FromQuery] string? subject = null)
    {
        try
        {
            if (string.IsNullOrEmpty(costDrv))
            {
                // The preview answers with a plain-text 400, while the create and confirm
                // endpoints wrap the same message in their typed response.
                return BadRequest(CostDrvRequired);
            }

            // The filters are handed over unparsed; the comma-separated subject list reaches the
            // service as a raw string.
            var result = _lawyersFeeInvoiceService.GetInvoicePreview(costDrv, itemIdent, dateFrom, dateTo, subject);
            return Ok(result);
        }
        catch (Exception ex)
        {
            // The client gets only a generic message, and the exception text is kept in the log
            // with costDrv as the request value.
            LogError("LawyersFee.GetInvoicePreview", ex.Message, costDrv);
            return StatusCode(500, "Error getting invoice preview");
        }
    }

    /// <summary>
    /// Create lawyer's fee invoice(s) from selected items.
    /// </summary>
    /// <param name="costDrv">Case cost number</param>
    /// <param name="request">Invoice creation request with selected items</param>
    [HttpPost("create-invoice/{costDrv}")]
    public ActionResult<CreateLawyersFeeInvoiceResponse> CreateLawyersFeeInvoice(
        string costDrv,
        [FromBody] CreateLawyersFeeInvoiceRequest request)
    {
        try
        {
            if (string.IsNullOrEmpty(costDrv))
            {
                return BadRequest(new CreateLawyersFeeInvoiceResponse
                {
                    Success = false,
                    Message = "Case number (costDrv) is required"
                });
            }

            // A null body, a null list and an empty list are all rejected here, so the service is
            // never called with an empty selection.
            if (request == null || request.ItemIds == null || !request.ItemIds.Any())
            {
                return BadRequest(new CreateLawyersFeeInvoiceResponse
                {
                    Success = false,
                    Message = "At least one item must be selected for invoicing"
                });
            }

            var userId = UserClaimsHelper.Id(User);
            var result = _lawyersFeeInvoiceService.CreateInvoice(costDrv, request, userId);

            // A result with Success false is still sent with 200, so callers must read Success;
            // only successful runs are logged.
            if (result.Success)
            {
                LogInfo("LawyersFee.CreateInvoice",
                    $"Created {result.InvoiceCount} invoice(s) for case {costDrv}",
                    JsonConvert.SerializeObject(new { costDrv, itemCount = request.ItemIds.Count }));
            }

            return Ok(result);
        }
        catch (Exception ex)
        {
            LogError("LawyersFee.CreateInvoice", ex.Message, costDrv);
            return StatusCode(500, new CreateLawyersFeeInvoiceResponse
            {
                Success = false,
                Message = "Error creating invoice"
            });
        }
    }

    /// <summary>
    /// Get all invoices for a case.
    /// </summary>
    [HttpGet("invoices/{costDrv}")]
    public ActionResult<IEnumerable<CaseInvoiceDto>> GetCaseInvoices(string costDrv)
    {
        try
        {
            if (string.IsNullOrEmpty(costDrv))
            {
                return BadRequest("Case number (costDrv) is required");
            }

            var invoices = _lawyersFeeInvoiceService.GetCaseInvoices(costDrv);
            return Ok(invoices);
        }
        catch (Exception ex)
        {
            LogError("LawyersFee.GetCaseInvoices", ex.Message, costDrv);
            return StatusCode(500, "Error getting case invoices");
        }
    }

    /// <summary>
    /// Create orders for selected items.
    /// </summary>
    [HttpPost("create-orders/{costDrv}")]
    public ActionResult<CreateOrdersResponse> CreateOrders(string costDrv, [FromBody] CreateOrdersRequest? request = null)
    {
        try
        {
            if (string.IsNullOrEmpty(costDrv))
            {
                return BadRequest(new CreateOrdersResponse
                {
                    Success = false,
                    Message = "Case number (costDrv) is required"
                });
            }

            var userId = UserClaimsHelper.Id(User);
            // The returned OrderCount is what the success log reports.
            var result = _lawyersFeeInvoiceService.CreateOrders(costDrv, request, userId);

            if (result.Success)
            {
                LogInfo("LawyersFee.CreateOrders",
                    $"Created {result.OrderCount} orders for case {costDrv}",
                    JsonConvert.SerializeObject(new { costDrv, orderCount = result.OrderCount }));
            }

            return Ok(result);
        }
        catch (Exception ex)
        {
            LogError("LawyersFee.CreateOrders", ex.Message, costDrv);
            return StatusCode(500, new CreateOrdersResponse
            {
                Success = false,
                Message = "Error creating orders"
            });
        }
    }

    /// <summary>
    /// Confirm orders for a case.
    /// </summary>
    [HttpPost("confirm-orders/{costDrv}")]
    public ActionResult<ConfirmOrdersResponse> ConfirmOrders(string costDrv)
    {
        try
        {
            if (string.IsNullOrEmpty(costDrv))
            {
                return BadRequest(new ConfirmOrdersResponse
                {
                    Success = false,
                    Message = "Case number (costDrv) is required"
                });
            }

            var userId = UserClaimsHelper.Id(User);
            // Confirmation takes no body; the service gets only the case number and the user id.
            var result = _lawyersFeeInvoiceService.ConfirmOrders(costDrv, userId);

            if (result.Success)
            {
                LogInfo("LawyersFee.ConfirmOrders",
                    $"Confirmed {result.ConfirmedCount} orders for case {costDrv}",
                    JsonConvert.SerializeObject(new { costDrv, confirmedCount = result.ConfirmedCount }));
            }

            return Ok(result);
        }
        catch (Exception ex)
        {
            LogError("LawyersFee.ConfirmOrders", ex.Message, costDrv);
            return StatusCode(500, new ConfirmOrdersResponse
            {
                Success = false,
                Message = ConfirmOrdersError
            });
        }
    }

    /// <summary>
    /// Update fee/points for an order.
    /// </summary>
    [HttpPost("update-order-points")]
    public ActionResult UpdateOrderPoints([FromBody] UpdateOrderPointsRequest request)
    {
        try
        {
            // The null-conditional makes a null body, a null key and an empty key all give this
            // 400 before the service is called.
            if (string.IsNullOrEmpty(request?.OrderKey))
            {
                return BadRequest("Order key is required");
            }

            var newAmount = _lawyersFeeInvoiceService.UpdateOrderPoints(request);
            // Success is reported as an anonymous object carrying the amount the service returns.
            return Ok(new { success = true, newAmount });
        }
        catch (Exception ex)
        {
            // The whole request body is serialized into the log, not just the order key.
            LogError("LawyersFee.UpdateOrderPoints", ex.Message, JsonConvert.SerializeObject(request));
            return StatusCode(500, "Error updating order points");
        }
    }

    /// <summary>
    /// Fiscalize an invoice.
    /// </summary>
    [HttpPost("fiscalize/{invoiceKey}")]
    public async Task<ActionResult<FiscalizationResult>> FiscalizeInvoice(string invoiceKey)
    {
        try
        {
            // The invoice key is not checked here, and the API data comes from the user's claims
            // together with the session cache.
            var apiData = UserClaimsHelper.WFApiData(User, _sessionCache);
            var userId = UserClaimsHelper.Id(User);
            var result = await _lawyersFeeInvoiceService.FiscalizeInvoice(invoiceKey, apiData, userId);
            return Ok(result);
        }
        catch (Exception ex)
        {
            LogError("LawyersFee.FiscalizeInvoice", ex.Message, invoiceKey);
            // The failure body echoes the invoice key, so the caller can tell which invoice
            // failed.
            return StatusCode(500, new FiscalizationResult
            {
                Success = false,
                InvoiceKey = invoiceKey,
                Error = "Error during fiscalization"
            });
        }
    }

    /// <summary>
    /// Print an invoice using the specified report type.
    /// </summary>
    /// <param name="invoiceKey">The invoice key</param>
    /// <param name="reportType">Report type</param>
    [HttpGet("print/{invoiceKey}")]
    public async Task<ActionResult<PrintInvoiceResult>> PrintInvoice(string invoiceKey, [FromQuery] string? reportType = null)
    {
        try
        {
            var apiData = UserClaimsHelper.WFApiData(User, _sessionCache);
            var userId = UserClaimsHelper.Id(User);
            // A missing reportType is passed on as null.
            var result = await _lawyersFeeInvoiceService.PrintInvoice(invoiceKey, reportType, apiData, userId);
            return Ok(result);
        }
        catch (Exception ex)
        {
            LogError("LawyersFee.PrintInvoice", ex.Message, invoiceKey);
            return StatusCode(500, new PrintInvoiceResult
            {
                Success = false,
                InvoiceKey = invoiceKey,
                Error = "Error printing invoice"
            });
        }
    }

    /// <summary>
    /// Print and fiscalize an invoice.
    /// </summary>
    /// <param name="invoiceKey">The invoice key</param>
    /// <param name="reportType">Report type</param>
    [HttpPost("print-and-fiscalize/{invoiceKey}")]
    public async Task<ActionResult<PrintInvoiceResult>> PrintAndFiscalizeInvoice(string invoiceKey, [FromQuery] string? reportType = null)
    {
        try
        {
            var apiData = UserClaimsHelper.WFApiData(User, _sessionCache);
            var userId = UserClaimsHelper.Id(User);
            // Printing and fiscalization are done in one service call; the controller does not
            // call FiscalizeInvoice or PrintInvoice itself.
            var result = await _lawyersFeeInvoiceService.PrintAndFiscalizeInvoice(invoiceKey, reportType, apiData, userId);
            return Ok(result);
        }
        catch (Exception ex)
        {
            LogError("LawyersFee.PrintAndFiscalizeInvoice", ex.Message, invoiceKey);
            return StatusCode(500, new PrintInvoiceResult
            {
                Success = false,
                InvoiceKey = invoiceKey,
                Error = "Error printing and fiscalizing invoice"
            });
        }
    }

    private void LogError(string action, string message, string? request = null)
    {
        // Area, LogLevel and Status are fixed values for error entries. Domain and UserName are
        // read from the current User's claims, so this helper needs a request context.
        _logger.LogError(new LogModelOut
        {
            Action = action,
            Area = 1,
            Domain = UserClaimsHelper.Domain(User),
            LogLevel = 4,
            Message = message,
            Request = request,
            Status = 0,
            UserName = UserClaimsHelper.Username(User)
        });
    }

    private void LogInfo(string action, string message, string? request = null)
    {
        // Uses its own fixed Area, LogLevel and Status values, which differ from those in
        // LogError, so readers of the log can tell error entries from success entries.
        _logger.Log(new LogModelOut
        {
            Action = action,
            Area = 2,
            Domain = UserClaimsHelper.Domain(User),
            LogLevel = 2,
            Message = message,
            Request = request,
            Status = 3,
            UserName = UserClaimsHelper.Username(User)
        });
    }
}
