/*
 * Serves the back-office settings pages and the AJAX calls behind them, each passing the current
 * user's web API token to an injected client. Index builds its model through GetViewModelAsync,
 * which reads named settings and picks the page title and help link from the same side-menu list
 * that SideMenu filters for display. Only the "Classifications" section loads extra dropdown data
 * and a classification tree, fetched concurrently. The save actions write back single values that
 * the page actions read when the page is next loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex_Data.Localizations;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using System.Data;
using Classification = LanreVex.WebApi.Contracts.Classification;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Every action in this controller is gated by RedirectAuthorize with the role string as given.
    /// </summary>
    [RedirectAuthorize(Roles = "SIFPROG")]
    public class SettingsController : Controller
    {
        /// <summary>
        /// Each client is set once by the constructor and reused by every action.
        /// </summary>
        private readonly IPantheonApiClassificationClient _pantheonApiClassificationClient;
        private readonly IPantheonApiDocumentTypeClient _pantheonApiDocumentTypeClient;
        private readonly IPantheonApiPaymentMethodClient _pantheonApiPaymentMethodClient;
        private readonly IPantheonApiSettingsClient _pantheonApiSettingsClient;
        private readonly IPantheonApiStorageClient _pantheonApiStorageClient;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly IPantheonApiTpxSettingsClient _pantheonApiTpxSettingsClient;
        private readonly IPantheonApiUserClient _pantheonApiUserClient;
        private readonly IPantheonApiWorkflowDefinitionClient _workflowDefinitionClient;

        /// <summary>
        /// Parameter order differs from field order, so each assignment is matched by name;
        /// settingsClient becomes _pantheonApiSettingsClient.
        /// </summary>
        public SettingsController(IPantheonApiDocumentTypeClient pantheonApiDocumentTypeClient,
            IPantheonApiClassificationClient pantheonApiClassificationClient, IPantheonApiSettingsClient settingsClient,
            IPantheonApiPaymentMethodClient pantheonApiPaymentMethodClient,
            IPantheonApiTpxSettingsClient pantheonApiTpxSettingsClient, IPantheonApiUserClient pantheonApiUserClient,
            IPantheonApiStorageClient pantheonApiStorageClient,
            IPantheonApiWorkflowDefinitionClient workflowDefinitionClient,
            IPantheonApiSysParamClient pantheonApiSysParamClient)
        {
            _pantheonApiDocumentTypeClient = pantheonApiDocumentTypeClient;
            _pantheonApiClassificationClient = pantheonApiClassificationClient;
            _pantheonApiSettingsClient = settingsClient;
            _pantheonApiPaymentMethodClient = pantheonApiPaymentMethodClient;
            _pantheonApiTpxSettingsClient = pantheonApiTpxSettingsClient;
            _pantheonApiUserClient = pantheonApiUserClient;
            _pantheonApiStorageClient = pantheonApiStorageClient;
            _workflowDefinitionClient = workflowDefinitionClient;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
        }

        [SiteHelp(HelpId = "1007531")]
        public async Task<ActionResult> Index(string type, string selected)
        {
            var model = await GetViewModelAsync(type, selected);
            return View(model);
        }

        [HttpPost]
        public async Task<ActionResult> SaveSettings(string dropDownName, string selectedValue)
        {
            // The dropdown name becomes the setting name, so a client-side name such as
            // "DefaultDocumentType" must match the name GetViewModelAsync reads back; VersionUts
            // is stamped with local server time.
            var setting = new SELTATIXSetting
            {
                TextValue = selectedValue,
                Name = dropDownName,
                VersionUts = DateTime.Now
            };

            await _pantheonApiSettingsClient.SaveSettingAsync(CurrentUser.PantheonWebApiToken, setting);

            // MVC turns a null action result into an empty response, so the caller gets no body.
            return null;
        }

        /// <summary>
        /// This action answers POST requests only.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SaveParallelPaymentType(string paymentMethod)
        {
            // The payment method string is passed on unchanged and is read back by
            // CashRegisterSettings through GetSettings.
            await _pantheonApiTpxSettingsClient.UpdateParallelPaymentMethod(CurrentUser.PantheonWebApiToken,
                paymentMethod);
            return null;
        }

        /// <summary>
        /// Builds the Index model: settings values, document type and classification lists, menu
        /// title and, for the classification section only, the plan tree, selection and ViewBag
        /// dropdowns.
        /// </summary>
        private async Task<SettingsViewModel> GetViewModelAsync(string type, string selected = null)
        {
            // A null or empty type falls back to "info", the Type of the first menu entry.
            if (string.IsNullOrEmpty(type))
                type = "info";
            // The menu list here only serves title and help id lookup, so its id and description
            // are left empty.
            var menuItems = GetMenuItems(string.Empty, string.Empty);

            // Sets the page help link from the menu item whose Type matches, overriding the
            // action's own help id.
            SiteHelpAttributeHelper.SetHelpUrl(this, SideMenuHelper.GetHelpId(menuItems, type));

            var defaultDocumentTypeSettings = await _pantheonApiSettingsClient.GetSettingsByNameAsync(
                CurrentUser.PantheonWebApiToken, "DefaultDocumentType");
            var defaultClassificationSetting = await _pantheonApiSettingsClient.GetSettingsByNameAsync(
                CurrentUser.PantheonWebApiToken, "DefaultClassification");

            string selectedClassification = null;
            // Starts as an empty tree so sections other than classifications still get a non-null
            // model.
            ClassificationPlanTreeModel classificationPlanTree = new ClassificationPlanTreeModel();

            if (type == "Classifications")
            {
                // All four requests start before any await, so they run concurrently; reading
                // .Result after WhenAll does not block because each task has finished.
                var classificationsTask = _pantheonApiClassificationClient.GetClassificationsAsync(
                    CurrentUser.PantheonWebApiToken);
                Task<List<PaSysUser>> sysUsersTask = _pantheonApiUserClient.GetSysUsers(CurrentUser.PantheonWebApiToken);
                var storagesTask = _pantheonApiStorageClient.GetAsync(CurrentUser.PantheonWebApiToken);
                var workflowsTask = _workflowDefinitionClient.Get(CurrentUser.PantheonWebApiToken);
                await Task.WhenAll(sysUsersTask, storagesTask, workflowsTask, classificationsTask);

                var sysUsers = sysUsersTask.Result;
                var storages = storagesTask.Result;
                var workflows = workflowsTask.Result;
                var classifications = classificationsTask.Result;

                ViewBag.Users = Mapper.Map<List<UserDropdownViewModel>>(sysUsers);
                ViewBag.Storage = Mapper.Map<List<DropdownModel>>(storages);
                ViewBag.Workflows = Mapper.Map<List<DropdownModel>>(workflows);
                ViewBag.Classifications = Mapper.Map<List<DropdownModel>>(classifications);

                // Classifications are sorted by AnTopId before being shaped into the tree.
                classificationPlanTree = ClassificationPlanHelper.FormatClassificationPlanTree(
                    classifications.OrderBy(o => o.AnTopId).ToList());

                // int.Parse runs for each element and throws on a non-numeric selected value; with
                // selected "12" and a classification whose AnQid is 12 the result is "12", and
                // with no match it is the default of AnQid's type converted to a string.
                if (!string.IsNullOrEmpty(selected))
                    selectedClassification = classifications.Where(x => x.AnQid == int.Parse(selected))
                        .Select(x => x.AnQid).FirstOrDefault().ToString();
            }

            // The two lists are awaited one after another, and classifications are fetched again
            // here even when the classification branch already loaded them.
            var dvm = new SettingsViewModel
            {
                DocumentDropDownCurrentValue = GetSettingsValue(defaultDocumentTypeSettings, "DefaultDocumentType"),
                ClassificationDropDownCurrentValue = GetSettingsValue(defaultClassificationSetting, "DefaultClassification"),

                DocumentTypesList = await _pantheonApiDocumentTypeClient.GetDocumentTypeAsync(CurrentUser.PantheonWebApiToken),
                ClasificationList = await _pantheonApiClassificationClient.GetClassificationsAsync(CurrentUser.PantheonWebApiToken),
                Title = SideMenuHelper.GetMenuTitle(menuItems, type),
                Type = type,
                ClassificationPlanTreeModel = classificationPlanTree,
                SelectedClassification = selectedClassification
            };

            return dvm;
        }

        /// <summary>
        /// Returns the TextValue of the first setting with a matching name, or null when none
        /// matches.
        /// </summary>
        private string GetSettingsValue(IEnumerable<SELTATIXSetting> settings, string name) =>
            settings.Where(q => q.Name == name).Select(q => q.TextValue).FirstOrDefault();

        [SiteHelp(HelpId = "1007529",
            ExampleHelpId = "1000003466")]
        public async Task<ActionResult> CashRegisterSettings()
        {
            // The three reads are awaited in sequence, each a separate call.
            var defaultDocumentTypeSettings = await _pantheonApiSettingsClient.GetSettingsByNameAsync(
                CurrentUser.PantheonWebApiToken, "DefaultCashRegDocumentType");
            var defaultAutoFiscalizeSettings = await _pantheonApiSettingsClient.GetSettingsByNameAsync(
                CurrentUser.PantheonWebApiToken,
                "AutomaticallyFiscalizeUnconfirmedCashRegDocs");
            PaTpxParams parallelPaymentMethod = await _pantheonApiTpxSettingsClient.GetSettings(CurrentUser.PantheonWebApiToken);

            // AutomaticallyFiscalize is true only for the exact text "Y", so a missing setting
            // (null) reads as false.
            var model = new CashRegisterSettingsViewModel
            {
                DocType = GetSettingsValue(defaultDocumentTypeSettings,
                    "DefaultCashRegDocumentType"),
                AutomaticallyFiscalize = GetSettingsValue(defaultAutoFiscalizeSettings,
                                             "AutomaticallyFiscalizeUnconfirmedCashRegDocs") ==
                                         "Y",
                DocumentTypesList = Mapper.Map<List<DocTypeViewModel>>(
                    await _pantheonApiDocumentTypeClient.GetCashRegisterDocumentTypes(CurrentUser.PantheonWebApiToken)),
                PaymentMethods = Mapper.Map<List<DropdownModel>>(
                    await _pantheonApiPaymentMethodClient.GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken)),
                ParallelPaymentMethodsDropDownCurrentValue =
                    parallelPaymentMethod == null ? "" : parallelPaymentMethod.ParallelPaymentMethod
            };

            return View(model);
        }


        [SiteHelp(HelpId = "1007530",
            ExampleHelpId = "1000003473")]
        public async Task<ActionResult> WholesaleSettings()
        {
            // The setting is filtered again by name in GetSettingsValue, so only an exact name
            // match fills DocType.
            var settings = await _pantheonApiSettingsClient.GetSettingsByNameAsync(
                CurrentUser.PantheonWebApiToken, "DefaultWholesaleDocumentType");

            var model = new WholesaleSettingsViewModel
            {
                DocType = GetSettingsValue(settings,
                    "DefaultWholesaleDocumentType"),
                DocumentTypesList = Mapper.Map<List<DocTypeViewModel>>(
                    await _pantheonApiDocumentTypeClient.GetWholesaleDocTypes(CurrentUser.PantheonWebApiToken, true))
            };

            return View(model);
        }

        [HttpGet]
        public async Task<JsonResult> GetSysParams()
        {
            // AllowGet is needed because MVC otherwise refuses to return JSON to a GET request.
            PaSysParams sysParams = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            return Json(sysParams, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> GetWorkflowList(GridColumnFilterModel filter)
        {
            // Copies only keywords and paging bounds into the request; the full filter is given
            // again to the helper that shapes the DataTables reply.
            var req = new PagedRequest
            {
                Keywords = filter.Keywords,
                Start = filter.Start,
                Length = filter.Length
            };
            PagedResult<WorkflowDefinitionListItem> res =
                await _workflowDefinitionClient.GetList(CurrentUser.PantheonWebApiToken, req);
            var rez = DataTablesHelper.GenerateDataTablesResponse(res, filter);
            return Json(rez, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// The id and description given here are stamped on every menu item before filtering by
        /// keywords and the active title.
        /// </summary>
        public ActionResult SideMenu(string keywords, string activeTitle, string id, string description)
        {
            return View("_SideMenu",
                SideMenuHelper.GetFilteredItems(GetMenuItems(id, description), keywords, activeTitle));
        }

        /// <summary>
        /// Each of the four entries points at Settings/Index and differs by Type, which is the
        /// value Index receives as type; the business processes entry has no help id.
        /// </summary>
        private IEnumerable<SideMenuModel> GetMenuItems(string id, string description)
        {
            // Shared by every entry, so changing these retargets the whole menu.
            var action = "Index";
            var controller = "Settings";

            return new List<SideMenuModel>
            {
                new SideMenuModel
                {
                    Title = Localizer.Loc.DefaultSettings,
                    Description = Localizer.Loc.SettingsBasicInfoDesc,
                    Controller = controller,
                    Action = action,
                    Id = id,
                    Type = "info",
                    HelpId = "1000001697"
                },
                new SideMenuModel
                {
                    Title = Localizer.Loc.ImportMailboxes,
                    Description = string.Empty,
                    Controller = controller,
                    Action = action,
                    Id = id,
                    Type = "Mailboxes",
                    HelpId = "1000002251"
                },
                new SideMenuModel
                {
                    Title = Localizer.Loc.ClassificationPlan,
                    Description = string.Empty,
                    Controller = controller,
                    Action = action,
                    Id = id,
                    Type = "Classifications",
                    HelpId = "1000004609"
                },
                new SideMenuModel
                {
                    Title = Localizer.Loc.BusinessProcesses,
                    Description = string.Empty,
                    Controller = controller,
                    Action = action,
                    Id = id,
                    Type = "WorkFlowOverview",
                    HelpId = null
                }
            };
        }
    }
}
