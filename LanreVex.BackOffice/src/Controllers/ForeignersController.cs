/*
 * Shows and edits a worker's foreign-national data: current and past records, history notes, and
 * lookup lists for permit types, permit names, issuers, countries and subjects. Index first runs
 * the shared permission check from BaseEmlpoyeesController with the foreigner-specific rights. It
 * then loads the employee header, the foreigner records and a Google API key for the view. Write
 * actions check the per-worker update or delete right through IAuthInfo before calling
 * IForeignersService. They report a refusal either as a redirect or as a StatusResponse carrying a
 * message code.
 */
namespace LanreVex.BackOffice.Controllers;

using System.Collections.Generic;
using System.Threading.Tasks;
using AutoMapper;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.BackOffice.Attributes;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Web.Mvc;
using System.Web;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.BackOffice.Helpers;

public class ForeignersController : BaseEmlpoyeesController
{
    private readonly IEmployeesService _employeesService;
    private readonly ISubjectsService _subjectService;
    private readonly IForeignersService _foreignersService;
    private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;

    public ForeignersController(
        IAuthInfo authInfo,
        IEmployeesService employeesService,
        ISubjectsService subjectService,
        IForeignersService foreignersService,
        IPantheonApiSubjectClient pantheonApiSubjectClient) : base(authInfo, employeesService)
    {
        _employeesService = employeesService;
        _subjectService = subjectService;
        _foreignersService = foreignersService;
        _pantheonApiSubjectClient = pantheonApiSubjectClient;
    }

    [HttpGet]
    [RedirectPersonalMap]
    [SiteHelp(HelpId = "1000000813", ExampleHelpId = "1000003067")]
    public async Task<ActionResult> Index(string id)
    {
        // A non-null result is the no-permission view or redirect, and it is returned unchanged.
        var permissions = CheckForeignersAccessPermissions(id);

        if (permissions != null)
        {
            return permissions;
        }

        var employeeObj = await _employeesService.GetEmployeeHeaderData(id);
        var employee = Mapper.Map<EmployeeCreateViewModel>(employeeObj);

        // A worker with no header data sends the user back to the employee list instead of showing
        // an empty page.
        if (employee == null)
        {
            return RedirectToAction("Index", "Employees");
        }

        var foreigners = await _foreignersService.GetForeignersByWorkerAsync(id);

        employee.GoogleApiKey = await _pantheonApiSubjectClient.GetGoogleApiKey(CurrentUser.PantheonWebApiToken);
        // If the service returns null, both properties stay null and the view gets no foreigner
        // records.
        employee.CurrentForeigner = foreigners?.CurrentForeigner;
        employee.Foreigners = foreigners?.Foreigners;

        return View(employee);
    }

    [HttpPost]
    public async Task<ActionResult> SaveForeignerData(LanreVex.WebApi.Contracts.Foreigner model)
    {
        // Without the update right the save is skipped, but the client gets the same redirect as
        // on success and so reloads the same page.
        if (!_authInfo.CanUpdateForeigners(model.Worker))
        {
            return Json(new { redirectUrl = Url.Action("Index", new { id = model.Worker }) });
        }

        var response = await _foreignersService.SaveForeignerData(model);

        return Json(new { redirectUrl = Url.Action("Index", new { id = model.Worker }) });
    }

    [HttpDelete]
    public async Task<ActionResult> DeleteForeignerHistoryItem(int qId, string worker)
    {
        // The worker is checked first because the delete right is evaluated per worker. A missing
        // worker returns the code "WORKER_MISSING".
        if (string.IsNullOrEmpty(worker))
        {
            // Alert - Worker is missing. Please contact Support!
            return Json(new StatusResponse() { Status = false, Message = "WORKER_MISSING" });
        }

        if (!_authInfo.CanDeleteForeigners(worker))
        {
            // You don’t have permissions to perform this action!
            return Json(new StatusResponse() { Status = false, Message = "PERMISSIONS" });
        }

        var response = await _foreignersService.DeleteForeignerHistoryItem(qId);

        // A successful call replies with an anonymous object holding only status, unlike the
        // StatusResponse used for refusals.
        return Json(new { status = response });
    }

    [HttpPost]
    public async Task<ActionResult> SaveForeignerHistoryNote(int qId, string note, string worker)
    {
        if (!_authInfo.CanUpdateForeigners(worker))
        {
            // You don’t have permissions to perform this action!
            return Json(new StatusResponse() { Status = false, Message = "PERMISSIONS" });
        }

        var response = await _foreignersService.SaveForeignerHistoryNote(qId, note);

        return Json(new { status = response });
    }

    [HttpGet]
    public async Task<JsonResult> GetWorkPermitTypeLookupItems(string searchTerm = "")
    {
        var response = await _foreignersService.GetWorkPermitTypeLookupItems(searchTerm);
        return Json(response, JsonRequestBehavior.AllowGet);
    }

    [HttpGet]
    public async Task<JsonResult> GetWorkPermitNameLookupItems(string type)
    {
        // Names are requested only for the given permit type.
        var response = await _foreignersService.GetWorkPermitNameLookupItems(type);
        return Json(response, JsonRequestBehavior.AllowGet);
    }

    [HttpGet]
    public async Task<JsonResult> GetWorkPermitIssuerLookupItems()
    {
        var response = await _foreignersService.GetWorkPermitIssuerLookupItems();
        return Json(response, JsonRequestBehavior.AllowGet);
    }

    [HttpGet]
    public async Task<JsonResult> GetCountryLookupItems(string searchTerm = "")
    {
        var response = await _foreignersService.GetCountryLookupItems(searchTerm);
        return Json(response, JsonRequestBehavior.AllowGet);
    }

    [HttpGet]
    public async Task<JsonResult> GetSubjectLookupItems(string searchTerm = "")
    {
        var response = await _subjectService.SubjectDropdownValues(searchTerm, false);
        return Json(response, JsonRequestBehavior.AllowGet);
    }

    private ActionResult CheckForeignersAccessPermissions(string id)
    {
        // Own access is checked against the own-record right and other access against the right
        // for others' records. The two lists only supply the missing-rights text for the
        // no-permission page. Edit mode stays on because isEditMode is left at its default.
        return HandlePermissions(id, _authInfo.CanAccessForeignersOwn(id), _authInfo.CanAccessForeignersOthers(id), new List<string> { "HRKEDLVCPODATKIOTUJCI" }, new List<string> { "HRKEDELAVCIPODATKIOTUJCI" });
    }
}
