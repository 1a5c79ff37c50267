/*
 * Backs a settings page for calendar entry types and the JSON endpoints it calls. Index loads the
 * entry types for one type code, the provision-signed-by data, the operation list and the menu
 * entries into a view model. The three redirect actions only choose the type code for Index.
 * Lookup endpoints filter by search prefix, and the write endpoints require rights on both
 * HRSifKol and HRSIFOPRAVILA before calling the calendar entry types service.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using Newtonsoft.Json;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Controllers
{
  public class SetCalendarEntryTypesController : SeltatixController
  {
    private readonly ICalEntryTypesService _calEntryTypesService;

    public SetCalendarEntryTypesController(IAuthInfo authInfo, ICalEntryTypesService calEntryTypesService)
      : base(authInfo)
    {
      _calEntryTypesService = calEntryTypesService;
    }

    public async Task<ActionResult> Index(string type)
    {
      Helpers.SiteHelpAttributeHelper.SetHelpUrl(this, "1000000768");
      Helpers.SiteHelpAttributeHelper.SetExampleHelpUrl(this, "1000003491");

      // A missing type falls back to "6", the same value IndexEntryTypes uses, and keeps the help
      // links already set above; "0" and "2" replace them with their own.
      if (string.IsNullOrEmpty(type))
      {
        type = "6";
      }
      else
      {
        if (type == "0")
        {
          Helpers.SiteHelpAttributeHelper.SetHelpUrl(this, "1000000767");
          Helpers.SiteHelpAttributeHelper.SetExampleHelpUrl(this, "1000003493");
        }
        else if (type == "2")
        {
          Helpers.SiteHelpAttributeHelper.SetHelpUrl(this, "1000000766");
          Helpers.SiteHelpAttributeHelper.SetExampleHelpUrl(this, "1000003492");
        }
      }

      var items = await _calEntryTypesService.GetEntryTypes(type);
      var provisionSignedBy = await _calEntryTypesService.GetProvisionSignedByData();
      var operations = WorkHoursHelper.GetOperations();

      foreach (var item in items)
      {
        // Blank or whitespace-only operations get the localized OpNothing text. Otherwise the
        // operation whose key, as a string, equals the stored value supplies the name; with no
        // match OperationText becomes null.
        item.OperationText = string.IsNullOrEmpty(item.Operation?.Trim()) ? LanreVex_Data.Localizations.Localizer.Loc.OpNothing : operations.Find(q => q.Key.ToString() == item.Operation)?.Name;
      }

      var model = new SetCalEntryTypesViewModel
      {
        Type = type,
        Id = SideMenuHelper.GetMenuId(WorkHoursHelper.GetMenuItems(_authInfo), type),
        Title = SideMenuHelper.GetMenuTitle(WorkHoursHelper.GetMenuItems(_authInfo), type),
        MainColors = WorkHoursHelper.GetPAColors(),
        Icons = WorkHoursHelper.GetIcons(),
        Items = items,
        ProvisionSignedBy = provisionSignedBy.ProvisionSignedBy,
        LookupSB = provisionSignedBy.LookupSB
      };

      return View(model);
    }

    [HttpGet]
    [Helpers.SiteHelp(HelpId = "1000000768")]
    public ActionResult IndexEntryTypes()
    {
      return RedirectToAction("Index", new { type = "6" });
    }

    [HttpGet]
    [Helpers.SiteHelp(HelpId = "1000000767")]
    public ActionResult IndexAbsences()
    {
      Helpers.SiteHelpAttributeHelper.SetHelpUrl(this, "1000000767");

      return RedirectToAction("Index", new { type = "0" });
    }

    [HttpGet]
    [Helpers.SiteHelp(HelpId = "1000000766")]
    public ActionResult IndexEmployees()
    {
      Helpers.SiteHelpAttributeHelper.SetHelpUrl(this, "1000000766");

      return RedirectToAction("Index", new { type = "2" });
    }

    [HttpGet]
    public async Task<JsonResult> GetSalaryTypes(string searchTerm)
    {
      // An empty search term returns every salary type. Otherwise the term must be a
      // case-insensitive prefix of either the key or the name.
      var items = from q in await _calEntryTypesService.GetSalaryTypeLookups()
        where (string.IsNullOrEmpty(searchTerm) || q.Key.ToString().StartsWith(searchTerm, System.StringComparison.OrdinalIgnoreCase) || q.Name.ToString().StartsWith(searchTerm, System.StringComparison.OrdinalIgnoreCase))
        select new
        {
          key = q.Key,
          name = q.Key?.ToString() + " | " + q.Name
        };

      return Json(items, JsonRequestBehavior.AllowGet);
    }

    [HttpGet]
    public JsonResult GetOperations(string searchTerm)
    {
      var items = from q in WorkHoursHelper.GetOperations()
        where (string.IsNullOrEmpty(searchTerm) || q.Key.ToString().StartsWith(searchTerm, System.StringComparison.OrdinalIgnoreCase))
        select new
        {
          key = q.Key,
          name = q.Name
        };

      return Json(items, JsonRequestBehavior.AllowGet);
    }

    [HttpGet]
    public async Task<JsonResult> Delete(int anQid)
    {
      // Both rights are required: lacking delete on either one returns NO_PERMISSIONS without
      // calling the service.
      if (!_authInfo.CanDelete("HRSifKol") || !_authInfo.CanDelete("HRSIFOPRAVILA"))
        return Json(new StatusResponse { Status = false, Message = "NO_PERMISSIONS" }, JsonRequestBehavior.AllowGet);

      var response = await _calEntryTypesService.Delete(anQid);

      return Json(response, JsonRequestBehavior.AllowGet);
    }

    [HttpPost]
    public async Task<JsonResult> Save(CalendarEntryTypeSave model)
    {
      if (!_authInfo.CanUpdate("HRSifKol") || !_authInfo.CanUpdate("HRSIFOPRAVILA"))
        return Json(new StatusResponse { Status = false, Message = "NO_PERMISSIONS" });

      // Trimming comes before the duplicate check, so " A1" and "A1" count as the same code.
      model.Code = model.Code?.Trim();

      // Codes must be unique within the model's type. The record with the same AnQid is excluded,
      // so saving an existing entry with its own unchanged code passes.
      var existCode = (await _calEntryTypesService.GetEntryTypes(model.Type)).FirstOrDefault(q => q.SetOf == model.Code && q.AnQid != model.AnQid);

      if (existCode != null)
      {
        // A duplicate returns NotOk with "Code" and nothing is saved.
        return Json(StatusResponse.NotOk("Code"));
      }

      var response = await _calEntryTypesService.Save(model);

      return Json(response);
    }

    [HttpPost]
    public async Task<JsonResult> SaveOrder(List<int> anQIds)
    {
      if (!_authInfo.CanUpdate("HRSifKol") || !_authInfo.CanUpdate("HRSIFOPRAVILA"))
        return Json(new StatusResponse { Status = false, Message = "NO_PERMISSIONS" });

      // The list of ids is forwarded in the order received, and the service decides how that order
      // is stored.
      var response = await _calEntryTypesService.SaveOrder(anQIds);

      return Json(response);
    }

    [HttpPost]
    public async Task<JsonResult> SetProvisionSignedBy(string provisionSignedBy)
    {
      if (!_authInfo.CanUpdate("HRSifKol") || !_authInfo.CanUpdate("HRSIFOPRAVILA"))
        return Json(new StatusResponse { Status = false, Message = "NO_PERMISSIONS" });

      var response = await _calEntryTypesService.SetProvisionSignedBy(provisionSignedBy);

      return Json(response);
    }

    [HttpGet]
    public async Task<string> CalendarIconTypesDropdownValues(string filterBy, string searchTerm)
    {
      // The result is serialized with Newtonsoft.Json and returned as a plain string rather than a
      // JsonResult.
      return JsonConvert.SerializeObject(await _calEntryTypesService.CalendarIconTypesDropdownValues(
        filterBy, searchTerm));
    }
  }
}
