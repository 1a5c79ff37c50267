/*
 * Serves the vacation-calculation screens: listing, details, creation data, the calculation
 * itself, PDF printing, grid settings and lookups. Each action delegates to
 * ICalculateVacationService or ITableGridService and returns a partial view or JSON. Index and
 * Print no longer render pages and instead permanently redirect to the address from
 * SeltatixUiRedirectHelper. For local HR users the calculation runs in two passes: the first may
 * return proportional calculations, and a later request marked proportional goes straight to the
 * calculation. Vacation lists are narrowed to the user's own rows when the authorization info
 * limits the user to their own data.
 */
namespace LanreVex.BackOffice.Controllers;

using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.BackOffice.Enums;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.WebApi.Contracts.Tables;
using LanreVex.BackOffice.Helpers;

[Authorize]
[RedirectAuthorize(Roles = "HRKEDELAVCIDOPUST,HRKEDLVCDOPUST", Granules = "GR_WR")]
[SiteHelp(HelpId = "1000004906")]
public class CalculateVacationController : SeltatixController
{
    private readonly ICalculateVacationService _calculateVacationService;
    private readonly IPantheonApiTPaReportsClient _pantheonApiTPaReportsClient;
    private readonly IPantheonApiCostDrvClient _pantheonApiCostDrvClient;
    private readonly ITableGridService _tableGridService;

    public CalculateVacationController(
        IAuthInfo authInfo,
        ICalculateVacationService calculateVacationService,
        IPantheonApiTPaReportsClient pantheonApiTPaReportsClient,
        IPantheonApiCostDrvClient pantheonApiCostDrvClient,
        ITableGridService tableGridService) : base(authInfo)
    {
        _calculateVacationService = calculateVacationService;
        _pantheonApiTPaReportsClient = pantheonApiTPaReportsClient;
        _tableGridService = tableGridService;
        _pantheonApiCostDrvClient = pantheonApiCostDrvClient;
    }

    /// <summary>
    /// This is a permanent (301) redirect, so browsers may cache it, and the worker argument is not
    /// passed on.
    /// </summary>
    public async Task<ActionResult> Index(string worker)
    {
        return RedirectPermanent(SeltatixUiRedirectHelper.CalculateVacation());
    }

    [HttpPost]
    public async Task<ActionResult> GetVacations(CalculateVacationFilterRequest request)
    {
        var vacations = await _calculateVacationService.GetVacationsAsync(request);
        var grid = await _calculateVacationService.GetUserGridSettingsAsync();

        var model = new CalculateVacationViewModel()
        {
            Vacations = request.Employees != null ? FilterVacations(vacations, request.Employees.Where(e => !string.IsNullOrEmpty(e)).ToList()) : vacations,
            GridSettings = grid
        };

        return PartialView("_Vacations", model);
    }

    [HttpGet]
    public async Task<ActionResult> GetVacationDetails(VacationDetailsRequest request)
    {
        var vacation = await _calculateVacationService.GetVacationDetailsAsync(request);

        if (vacation != null)
        {
            // A code that is not in VacationCalcType.Types leaves calcName null, so no type name
            // is set.
            VacationCalcType.Types.TryGetValue(vacation.Vacation?.VacationCalcType, out string calcName);
            vacation.Vacation.VacationCalcTypeName = calcName;

            return PartialView("_Details", vacation);
        }

        // When the service finds nothing, returning a null ActionResult makes MVC send an empty
        // response.
        return null;
    }

    [HttpGet]
    public async Task<JsonResult> GetVacationCreateData(string worker, int year)
    {
        var vacationData = await _calculateVacationService.GetVacationCreateDataAsync(worker, year);

        return Json(vacationData, JsonRequestBehavior.AllowGet);
    }

    [HttpPost]
    public async Task<ActionResult> CalculateVacation(VacationCreateRequest request)
    {
        string worker = string.Empty;
        // The caller's update rights for their own and for others' vacations are set on the
        // request here, so the service receives them together with the data.
        request.VacationInfo.CanUpdateOwn = _authInfo.CanUpdate("HRKEDLVCDOPUST");
        request.VacationInfo.CanUpdateOthers = _authInfo.CanUpdate("HRKEDELAVCIDOPUSTPODATKI");

        // For local HR users the first submission only asks for proportional calculations. If any
        // come back, they are shown in a partial view and nothing is calculated yet. A request
        // with IsProportional set skips this step and calculates directly.
        if (CurrentUser.IsLocHR && !request.IsProportional)
        {
            var proportionalCalculations = await _calculateVacationService.ProportionalCalculateVacation(request);

            if (proportionalCalculations != null && proportionalCalculations.Any())
            {
                return PartialView("_ProportionalCalculation", proportionalCalculations);
            }
        }

        var workers = await _calculateVacationService.CalculateVacation(request);

        // The worker code goes into the redirect URL only when exactly one worker was calculated.
        // With none or several, it stays an empty string.
        if (workers.Count() == 1)
        {
            worker = workers.First();
        }

        return Json(new { redirectUrl = Url.Action("Index", new { worker }) }); // navigate user to employee calcuate vacation tab
    }

    [SiteHelp(HelpId = "1000004910")]
    public async Task<ActionResult> Print(string employee, string department, string workPlace)
    {
        return RedirectPermanent(SeltatixUiRedirectHelper.CalculateVacation());
    }

    public async Task<ActionResult> CalculateVacationPrint(CalculateVacationsPrintRequest filterModel)
    {
        // The response carries either an error message or the PDF bytes. A null response produces
        // an empty result.
        PaasPrintingErrorResponse paasPrintingError = await _calculateVacationService.Print(filterModel);

        if (paasPrintingError == null)
        {
            return null;
        }

        if (string.IsNullOrEmpty(paasPrintingError.Error))
        {
            if (Response != null)
            {
                // The file name combines the current local time, in
                // day_month_year_hour_minute_second form, with the user id.
                Response.Headers.Add("Content-Disposition", $"inline; filename=CalculateVacation_{DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss")}_{CurrentUser.Id}.pdf");
            }
            // The PDF is returned as a Base64 string inside JSON. MaxJsonLength is raised to the
            // largest int so that large documents are not rejected by the serializer's default
            // length limit.
            return new JsonResult()
            {
                Data = Convert.ToBase64String(paasPrintingError.Stream),
                ContentType = "application/json",
                ContentEncoding = Encoding.UTF8,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                MaxJsonLength = Int32.MaxValue
            };
        }

        // When Error is not empty, the whole response object is returned so the client can read
        // the error.
        return Json(paasPrintingError, JsonRequestBehavior.AllowGet);
    }

    [HttpPost]
    public async Task<JsonResult> SetGridSettings(TableData tableData)
    {
        var response = await _tableGridService.SaveTable(tableData);

        return Json(response);
    }

    [HttpGet]
    public async Task<JsonResult> GetAutomaticCriteria(string criteria)
    {
        var response = await _calculateVacationService.GetAutomaticCriteriaAsync(criteria);

        return Json(response, JsonRequestBehavior.AllowGet);
    }

    public IEnumerable<PrsnVacation> FilterVacations(IEnumerable<PrsnVacation> vacations, List<string> employeeWorkerCodes)
    {
        // When own-data-only applies, keeps only rows whose Worker equals the user's own worker
        // code. Otherwise the input is returned unchanged.
        if (_authInfo.CalculateVacationOwnDataOnly())
        {
            return vacations.Where(v => v.Worker == _authInfo.WorkerCode());
        }
        else
        {
            return vacations;
        }
    }

    public async Task<JsonResult> GetVacationPeriodsLookupItems(int year, List<string> workers, string searchTerm = "")
    {
        var response = await _calculateVacationService.GetVacationPeriodsLookupItems(new VacationPeriodsLookupRequest()
        {
            Year = year,
            Workers = workers,
            SearchTerm = searchTerm
        });
        return Json(response, JsonRequestBehavior.AllowGet);
    }

    private List<VacationCalcTypeFilterData> GetCalculationTypes()
    {
        List<VacationCalcTypeFilterData> calculationTypes = new List<VacationCalcTypeFilterData>();
        // Adds one entry per code and name pair in VacationCalcType.Types, in the dictionary's
        // enumeration order.
        foreach (var key in VacationCalcType.Types)
        {
            var type = new VacationCalcTypeFilterData()
            {
                VacationCalcType = key.Key,
                VacationCalcName = key.Value
            };
            calculationTypes.Add(type);
        }

        return calculationTypes;
    }
}
