/*
 * Serves the back-office screens for inventory documents. These cover the grid list, creating and
 * editing a document with its positions, adding single items, the PDF, state changes, removal,
 * confirmation, and the excess or shortage documents tied to an inventory. Every action works
 * through the injected remote API clients, passing the current user's token, and AutoMapper
 * converts between API contracts and view models. The Create and Edit GET actions both fill
 * ViewBag dropdowns and render the same "Create" view. Its form posts to Create while the document
 * has no AcKey and to Edit once it has one. Post actions answer with JSON holding a success flag
 * and either data or a list of field errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using Newtonsoft.Json;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.PdfReports;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Every action sits behind RedirectAuthorize with the listed role and granule. The class-level
    /// help id is also the fallback help id that ExcessOrMissing sets when the inventory type
    /// matches neither known value.
    /// </summary>
    [SiteHelp(HelpId = "1007537")]
    [RedirectAuthorize(Roles = "PROMETINVENTURA", Granules = "GR_IN")]
    public class InventoryController : SeltatixController
    {
        /// <summary>
        /// Remote API clients, assigned once in the constructor; every call made through them
        /// passes CurrentUser.PantheonWebApiToken, so requests carry the signed-in user's token.
        /// </summary>
        private readonly IPantheonApiTheMoveClient _pantheonApiTheMoveClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IPantheonApiDepartmentClient _pantheonApiDepartmentClient;
        private readonly IPantheonApiCountryClient _pantheonApiCountryClient;
        private readonly IPantheonApiCurrencyClient _pantheonApiCurrencyClient;
        private readonly IPantheonApiPaymentMethodClient _pantheonApiPaymentMethodClient;
        private readonly IPantheonApiDocTextClient _pantheonApiDocTextClient;
        private readonly IPantheonApiUserClient _pantheonApiUserClient;
        private readonly IPantheonApiDocumentTypeClient _pantheonApiDocumentTypeClient;
        private readonly IPantheonApiDocTypeStatusClient _pantheonApiDocTypeStatusClient;
        private readonly IPantheonApiSetPayRefTemplateClient _pantheonApiSetPayRefTemplateClient;
        private readonly IPantheonApiMeasurementUnitClient _pantheonApiMeasurementUnitClient;
        private readonly IPantheonApiTaxClient _pantheonApiTaxClient;
        private readonly IPantheonApiTheSetItemCategoryClient _pantheonApiTheSetCategoryTypeClient;
        private readonly IPantheonApiTheSetItemTypeClient _pantheonApiTheSetItemTypeClient;
        private readonly IPantheonApiCompanyDataClient _pantheonApiCompanyDataClient;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        /// <summary>
        /// Adds single positions and reads inventory items, either one item by AcKey and AnNo or
        /// all items for a document key.
        /// </summary>
        private readonly IPantheonApiTheMoveItemClient _pantheonApiTheMoveItemClient;
        /// <summary>
        /// Reads and deletes PaInventoryLink records, whose AcKeyM and AcKeyV keys Confirm checks
        /// and Edit displays.
        /// </summary>
        private readonly IPantheonApiInventoryClient _pantheonApiInventoryClient;
        /// <summary>
        /// Supplies the report tree that Index, Create and Edit all request with the same form key.
        /// </summary>
        private readonly IPantheonApiTPaReportsClient _pantheonApiTPaReportsClient;
        
        /// <summary>
        /// Receives the auth info for the base controller and one client per remote API area; none
        /// is checked here, so a null client only fails when an action first calls it.
        /// </summary>
        public InventoryController(
            IAuthInfo authInfo,
            IPantheonApiTheMoveClient pantheonApiTheMoveClient,
            IPantheonApiSubjectClient pantheonApiSubjectClient,
            IPantheonApiDepartmentClient pantheonApiDepartmentClient,
            IPantheonApiCountryClient pantheonApiCountryClient,
            IPantheonApiCurrencyClient pantheonApiCurrencyClient,
            IPantheonApiPaymentMethodClient pantheonApiPaymentMethodClient,
            IPantheonApiDocTextClient pantheonApiDocTextClient,
            IPantheonApiUserClient pantheonApiUserClient,
            IPantheonApiDocumentTypeClient pantheonApiDocumentTypeClient,
            IPantheonApiDocTypeStatusClient pantheonApiDocTypeStatusClient,
            IPantheonApiSetPayRefTemplateClient pantheonApiSetPayRefTemplateClient,
            IPantheonApiMeasurementUnitClient pantheonApiMeasurementUnitClient,
            IPantheonApiTaxClient pantheonApiTaxClient,
            IPantheonApiTheSetItemCategoryClient pantheonApiTheSetCategoryTypeClient,
            IPantheonApiTheSetItemTypeClient pantheonApiTheSetItemTypeClient,
            IPantheonApiCompanyDataClient pantheonApiCompanyDataClient,
            IPantheonApiSysParamClient pantheonApiSysParamClient,
            IPantheonApiTheMoveItemClient pantheonApiTheMoveItemClient,
            IPantheonApiInventoryClient pantheonApiInventoryClient,
            IPantheonApiTPaReportsClient pantheonApiTPaReportsClient)
            : base(authInfo)
        {
            _pantheonApiTheMoveClient = pantheonApiTheMoveClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _pantheonApiDepartmentClient = pantheonApiDepartmentClient;
            _pantheonApiCountryClient = pantheonApiCountryClient;
            _pantheonApiCurrencyClient = pantheonApiCurrencyClient;
            _pantheonApiPaymentMethodClient = pantheonApiPaymentMethodClient;
            _pantheonApiDocTextClient = pantheonApiDocTextClient;
            _pantheonApiUserClient = pantheonApiUserClient;
            _pantheonApiDocumentTypeClient = pantheonApiDocumentTypeClient;
            _pantheonApiSetPayRefTemplateClient = pantheonApiSetPayRefTemplateClient;
            _pantheonApiDocTypeStatusClient = pantheonApiDocTypeStatusClient;
            _pantheonApiTaxClient = pantheonApiTaxClient;
            _pantheonApiMeasurementUnitClient = pantheonApiMeasurementUnitClient;
            _pantheonApiTheSetCategoryTypeClient = pantheonApiTheSetCategoryTypeClient;
            _pantheonApiTheSetItemTypeClient = pantheonApiTheSetItemTypeClient;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _pantheonApiCompanyDataClient = pantheonApiCompanyDataClient;
            _pantheonApiTheMoveItemClient = pantheonApiTheMoveItemClient;
            _pantheonApiInventoryClient = pantheonApiInventoryClient;
            _pantheonApiTPaReportsClient = pantheonApiTPaReportsClient;
        }
        
        /// <summary>
        /// Renders the grid page with number formatting from the system parameters, the inventory
        /// document types for the filter dropdown and, when any exist, the formatted report tree.
        /// Rows are not loaded here; InventoryList returns them for the same filter model type.
        /// </summary>
        [SiteHelp(HelpId = "1007605", ExampleHelpId = "1000002938")]
        public async Task<ActionResult> Index()
        {
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            
            List<DocumentType> docTypes = await _pantheonApiDocumentTypeClient
                .GetInventoryDocTypes(CurrentUser.PantheonWebApiToken);
            // Index maps document types to DocTypeViewModel, while Create and Edit pass the raw
            // DocumentType list to the view.
            ViewBag.DocumentTypes = Mapper.Map<List<DocTypeViewModel>>(docTypes);
            
            WholesaleGridFilterModel model = new WholesaleGridFilterModel();
            model.DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice;
            model.DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue;
            model.DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity;
            List<ReportTree> reportTreeData = await _pantheonApiTPaReportsClient
                .GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometNeMat");
            // A null or empty tree leaves model.ReportTree at its default.
            if (reportTreeData != null && reportTreeData.Count > 0)
            {
                model.ReportTree = ReportsHelper.FormatReportTree(reportTreeData, _authInfo);  
            }
            
            return View(model);
        }

        /// <summary>
        /// Answers the grid's data request: the posted filter becomes a PaMoveListRequest,
        /// DataTablesHelper adds values read from the current Request, the inventory client returns
        /// one page of PaInventoryLink rows, and DataTablesHelper wraps that page as
        /// InventoryGridData.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> InventoryList(WholesaleGridFilterModel filterModel)
        {
            PaMoveListRequest request = Mapper.Map<PaMoveListRequest>(filterModel);
            // Must follow the mapping because it takes and returns the mapped request; reassigning
            // keeps whatever it changes.
            request = DataTablesHelper.SetFilteringData(request, Request);
            
            PagedResult<PaInventoryLink> response =
                await _pantheonApiInventoryClient.GetAsync(CurrentUser.PantheonWebApiToken, request);
            DataTablesResponse<InventoryGridData> dataTablesResponse =
                DataTablesHelper.GenerateDataTablesResponse<PaInventoryLink, InventoryGridData>(response, filterModel);

            // AllowGet would permit serving this JSON on GET, although the attribute limits the
            // action to POST.
            return Json(dataTablesResponse, JsonRequestBehavior.AllowGet);
        }
        
        /// <summary>
        /// Prepares a blank inventory form. The document type is the query value or else the first
        /// inventory type, and the status is the lowest-ordered status for that type, falling back
        /// to the literal "N" when none come back. The clerk is the current user when found among
        /// system users, else 0, and Date is the server's local time.
        /// </summary>
        [HttpGet]
        [SiteHelp(HelpId = "1007537", ExampleHelpId = "1000002928")]
        public async Task<ActionResult> Create(string selectedDocType = null)
        {
            List<DocumentType> docTypes = await _pantheonApiDocumentTypeClient
                .GetInventoryDocTypes(CurrentUser.PantheonWebApiToken);
            ViewBag.DocumentTypes = docTypes;
            
            // The subjects variable is reused: warehouses first, then departments, each mapped to
            // dropdown entries before it is overwritten.
            List<PaSubject> subjects = await _pantheonApiSubjectClient.GetWarehouses(CurrentUser.PantheonWebApiToken);
            ViewBag.Warehouses = Mapper.Map<List<DropdownModel>>(subjects);
            
            subjects = await _pantheonApiSubjectClient.GetDepartments(CurrentUser.PantheonWebApiToken);
            ViewBag.Departments = Mapper.Map<List<DropdownModel>>(subjects);
            
            List<PaMeasurementUnit> unitsForDropdown =
                await _pantheonApiMeasurementUnitClient.GetUnitsForDropdownAsync(
                    CurrentUser.PantheonWebApiToken);
            ViewBag.MeasurementUnits = unitsForDropdown;
            
            // Statuses are fetched for the selected document type, else for the first one in the
            // list. A null or empty list passes a null type.
            List<PaDocTypeStatus> docStatus =
                await _pantheonApiDocTypeStatusClient.GetAsync(CurrentUser.PantheonWebApiToken, !string.IsNullOrEmpty(selectedDocType) ? selectedDocType : docTypes?.FirstOrDefault()?.DocType); 
            // This mapped list feeds both ViewBag and the default status chosen below.
            List<PaDocTypeStatus> documentStatuses = Mapper.Map<List<PaDocTypeStatus>>(docStatus);
            ViewBag.DocumentStatuses = documentStatuses;

            var users = await _pantheonApiUserClient.GetSysUsers(CurrentUser.PantheonWebApiToken);
            ViewBag.Users = Mapper.Map<List<UserDropdownViewModel>>(users);

            // FirstOrDefault gives null when the current user is not among the system users, which
            // becomes ClerkId 0 below.
            PaSysUser clerk = users.FirstOrDefault(x => x.Id == CurrentUser.Id);
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            var reportTreeData = await _pantheonApiTPaReportsClient
                .GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometNeMat");
            
            // Example: selectedDocType "X" keeps "X"; a null query value with types A and B picks
            // "A"; with no types the doc type becomes an empty string.
            var selectedDocTypeTemp = !string.IsNullOrEmpty(selectedDocType) ? selectedDocType :
                docTypes != null && docTypes.Count() > 0 ? docTypes.FirstOrDefault().DocType : string.Empty; 
            // Status takes the smallest value in default string ordering, e.g. statuses "Z" and
            // "A" give "A". StatusDisplay is the not-confirmed text whichever status is chosen.
            InventoryCreateViewModel inventoryCreateViewModel = new InventoryCreateViewModel
            {
                DocType = selectedDocTypeTemp,
                ClerkId = clerk?.Id ?? 0,
                Status = documentStatuses != null && documentStatuses.Count > 0 ? 
                    documentStatuses.OrderBy(o => o.Status).First().Status : "N",
                Date = DateTime.Now,
                Currency = sysParam.Currency,
                DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice,
                DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue,
                DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity,
                Price1Text = sysParam.Price1,
                Price2Text = sysParam.Price2,
                Price3Text = sysParam.Price3,
                Price4Text = sysParam.Price4,
                StatusDisplay = Localizer.Loc.NotConfirmed,
                SetsItemSrchSubjCode = sysParam.SetsItemSrchSubjCode
            };
            
            if (reportTreeData != null && reportTreeData.Count > 0)
            {
                inventoryCreateViewModel.ReportTreeViewModel = ReportsHelper.FormatReportTree(reportTreeData, _authInfo);  
            }
            
            // Renders the shared Create view; Edit uses the same view with a model built from the
            // stored move.
            return View("Create", inventoryCreateViewModel);
        }
        
        /// <summary>
        /// Saves a new inventory document. Items arrive as a JSON string and are deserialized into
        /// Items before validation. A model that already has an AcKey is refused here, because
        /// existing documents are saved by Edit, which requires one.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> Create(InventoryCreateViewModel model)
        {
            // A null model yields a 404 rather than a JSON error.
            if (model == null)
            {
                return HttpNotFound();
            }

            // A null or empty string leaves Items as MVC bound them; malformed JSON makes
            // DeserializeObject throw, and nothing here catches it.
            if (!string.IsNullOrEmpty(model.ItemsJsonString))
            {
                model.Items = JsonConvert.DeserializeObject<List<InventoryPositionViewModel>>(model.ItemsJsonString);
            }

            // Runs before ModelState.IsValid is read, so any errors it adds to ModelState decide
            // which branch follows.
            this.ValidateInventoryInstance(model);

            var errList = new List<KeyValuePair<string, string>>();
            if (ModelState.IsValid)
            {
                // A posted AcKey means the document already exists, so the posted model comes back
                // with ErrorSavingInvoice and success false.
                if (string.IsNullOrEmpty(model.AcKey))
                {
                    var mapResult = Mapper.Map<InvoiceCreateData>(model);
                    // Author is overwritten with a fixed literal whatever the mapping produced.
                    mapResult.Author = "PrometInventura";
                    InvoiceCreateDataResponse result = await _pantheonApiTheMoveClient
                        .CreateInvoiceAsync(CurrentUser.PantheonWebApiToken, mapResult);
                    if (result.Success)
                    {
                        var success = result.Success;
                        // The saved document is re-read by the AcKey the create call returned, so
                        // the client gets the stored state mapped back to the form model, not the
                        // posted one.
                        var move = await _pantheonApiTheMoveClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, result.AcKey);
                        return Json(new { success, data = Mapper.Map<InventoryCreateViewModel>(move) });
                    }
                    else
                    {
                        // On failure the response object itself is mapped to the form model and
                        // returned with success false.
                        return Json(new { success = result.Success, data = Mapper.Map<InventoryCreateViewModel>(result) });
                    }
                }
                else
                {
                    model.Error = Localizer.Loc.ErrorSavingInvoice;
                    return Json(new { success = false, data = model });
                }
            }

            // Reached only when validation failed. For each field with errors only its first
            // message is sent, keyed by the ModelState key; e.g. a key with two errors contributes
            // one pair.
            foreach (var pair in ViewData.ModelState)
            {
                if (pair.Value.Errors.Any())
                {
                    errList.Add(new KeyValuePair<string, string>(pair.Key, pair.Value.Errors.First().ErrorMessage));
                }
            }

            return Json(new { success = false, validationErrors = errList });
        }

        /// <summary>
        /// Loads an existing inventory into the Create view, and an unknown id redirects to Index.
        /// Unlike Create, statuses come from the stored document's own type. The model also gets
        /// MoveNonMatOpenDate plus AcKeyM and AcKeyV read from the inventory record.
        /// </summary>
        [HttpGet]
        [SiteHelp(HelpId = "1007537", ExampleHelpId = "1000002928")]
        public async Task<ActionResult> Edit(string id)
        {
            var move = await _pantheonApiTheMoveClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);
            if (move == null)
            {
                return RedirectToAction("Index");
            }

            List<DocumentType> documents = await _pantheonApiDocumentTypeClient
                .GetInventoryDocTypes(CurrentUser.PantheonWebApiToken);
            ViewBag.DocumentTypes = documents;

            List<PaSubject> subjects = await _pantheonApiSubjectClient.GetWarehouses(CurrentUser.PantheonWebApiToken);
            ViewBag.Warehouses = Mapper.Map<List<DropdownModel>>(subjects);

            subjects = await _pantheonApiSubjectClient.GetDepartments(CurrentUser.PantheonWebApiToken);
            ViewBag.Departments = Mapper.Map<List<DropdownModel>>(subjects);
            
            List<PaMeasurementUnit> unitsForDropdown =
                await _pantheonApiMeasurementUnitClient.GetUnitsForDropdownAsync(
                    CurrentUser.PantheonWebApiToken);
            ViewBag.MeasurementUnits = unitsForDropdown;

            var docStatus = await _pantheonApiDocTypeStatusClient.GetAsync(CurrentUser.PantheonWebApiToken, move.DocType);
            ViewBag.DocumentStatuses = Mapper.Map<List<PaDocTypeStatus>>(docStatus);
            
            var users = await _pantheonApiUserClient.GetSysUsers(CurrentUser.PantheonWebApiToken);
            ViewBag.Users = Mapper.Map<List<UserDropdownViewModel>>(users);

            PaSysUser clerk = users.FirstOrDefault(x => x.Id == CurrentUser.Id);
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            var inventory = await _pantheonApiInventoryClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);
            var reportTreeData = await _pantheonApiTPaReportsClient
                .GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometNeMat");
            
            // The mapped move supplies the document fields. The lines below then overwrite
            // formatting, price labels and currency from the current system parameters, so those
            // follow present settings rather than anything stored with the document.
            InventoryCreateViewModel inventoryCreateViewModel = Mapper.Map<InventoryCreateViewModel>(move);
            inventoryCreateViewModel.DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice;
            inventoryCreateViewModel.DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue;
            inventoryCreateViewModel.DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity;
            inventoryCreateViewModel.Price1Text = sysParam.Price1;
            inventoryCreateViewModel.Price2Text = sysParam.Price2;
            inventoryCreateViewModel.Price3Text = sysParam.Price3;
            inventoryCreateViewModel.Price4Text = sysParam.Price4;
            
            inventoryCreateViewModel.Currency = sysParam.Currency;
            inventoryCreateViewModel.MoveNonMatOpenDate = sysParam.MoveNonMatOpenDate;
            // With no inventory record both keys become empty strings, not null. The display
            // values are formatted with InvoiceHelper.FormatAcKey only when a key is present.
            inventoryCreateViewModel.AcKeyM = inventory?.AcKeyM ?? string.Empty;
            inventoryCreateViewModel.AcKeyV = inventory?.AcKeyV ?? string.Empty;
            inventoryCreateViewModel.AcKeyMDisplay = inventory != null && !string.IsNullOrEmpty(inventory.AcKeyM) ?
                InvoiceHelper.FormatAcKey(inventory.AcKeyM) : string.Empty;
            inventoryCreateViewModel.AcKeyVDisplay = inventory != null && !string.IsNullOrEmpty(inventory.AcKeyV) ?
                InvoiceHelper.FormatAcKey(inventory.AcKeyV) : string.Empty;

            inventoryCreateViewModel.SetsItemSrchSubjCode = sysParam.SetsItemSrchSubjCode;

            if (reportTreeData != null && reportTreeData.Count > 0)
            {
                inventoryCreateViewModel.ReportTreeViewModel = ReportsHelper.FormatReportTree(reportTreeData, _authInfo);  
            }
            
            return View("Create", inventoryCreateViewModel);
        }


        /// <summary>
        /// Saves changes to an existing document. It follows the same path as the Create post but
        /// sends InvoiceUpdateData, and on success returns only the flag.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> Edit(InventoryCreateViewModel model)
        {
            if (model == null)
            {
                return HttpNotFound();
            }

            if (!string.IsNullOrEmpty(model.ItemsJsonString))
            {
                model.Items = JsonConvert.DeserializeObject<List<InventoryPositionViewModel>>(model.ItemsJsonString);
            }

            this.ValidateInventoryInstance(model);

            var errList = new List<KeyValuePair<string, string>>();
            if (ModelState.IsValid)
            {
                // The reverse of Create's check: only a model with AcKey is updated; otherwise the
                // posted model comes back with ErrorSavingInvoice.
                if (!string.IsNullOrEmpty(model.AcKey))
                {
                    var mapResult = Mapper.Map<InvoiceUpdateData>(model);
                    mapResult.Author = "PrometInventura";
                    InvoiceUpdateResponseData result = await _pantheonApiTheMoveClient
                        .UpdateInvoiceAsync(CurrentUser.PantheonWebApiToken, mapResult);
                    if (result.Success)
                    {
                        return Json(new { success = result.Success});
                    }
                    else
                    {
                        return Json(new { success = result.Success, data = Mapper.Map<InventoryCreateViewModel>(result) });
                    }
                }
                else
                {
                    model.Error = Localizer.Loc.ErrorSavingInvoice;
                    return Json(new { success = false, data = model });
                }
            }

            // Reached only when validation failed; only the first message per field is returned.
            foreach (var pair in ViewData.ModelState)
            {
                if (pair.Value.Errors.Any())
                {
                    errList.Add(new KeyValuePair<string, string>(pair.Key, pair.Value.Errors.First().ErrorMessage));
                }
            }

            return Json(new { success = false, validationErrors = errList });
        }
        
        /// <summary>
        /// Adds one position to a document; a response status of "T" counts as success. The stored
        /// item is then re-read by the returned AcKey and AnNo and sent as a grid row under
        /// priceItem. Any other status, or a null response, returns success false with the raw
        /// response.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> CreateItem(IdentCreateModel model)
        {
            // The posted IdentCreateModel is mapped to InvoiceItemCreateData before the call.
            var response = await _pantheonApiTheMoveItemClient
                .AddInvoiceItemAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<InvoiceItemCreateData>(model));

            MoveItemGridData result = new MoveItemGridData();
            if (response != null && response.Status == "T")
            {
                var temp = await _pantheonApiTheMoveItemClient.GetInventoryItemByIdAsync(CurrentUser.PantheonWebApiToken, response.AcKey, response.AnNo);
                result = Mapper.Map<MoveItemGridData>(temp);
                // success is true here, since this branch is entered only when Status is "T".
                return Json(new { success = response.Status == "T", priceItem = result });
            }
            else
            {
                return Json(new { success = response?.Status == "T", response = response });
            }

            
        }
        
        /// <summary>
        /// Builds the inventory PDF and serves it inline. Items are read by inventoryAcKey when
        /// given, else by id, then filtered by inventoryType; any other type keeps all items.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> InventoryPdf(string id, string inventoryType, string inventoryAcKey)
        {
            byte[] pdf;

            var move = await _pantheonApiTheMoveClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);
            var invoice = Mapper.Map<InventoryCreateViewModel>(move);
            
            // When the mapping gives null, items and system parameters are skipped and Generate
            // receives the null model.
            if (invoice != null)
            {
                var items = await _pantheonApiTheMoveItemClient.GetInventoryItemsByAcKeyAsync(
                    CurrentUser.PantheonWebApiToken, string.IsNullOrEmpty(inventoryAcKey) ? id : inventoryAcKey);
                invoice.Items = Mapper.Map<List<InventoryPositionViewModel>>(items);

                // Duty splits the items: Excess keeps positive values and Shortage negative ones,
                // so zero-duty items appear in neither. Example: duties 3, -2 and 0 leave [3] for
                // Excess and [-2] for Shortage.
                if (inventoryType == InventoryType.Excess)
                {
                    invoice.Items = invoice.Items.Where(x => x.Duty > 0).ToList();
                }
                else if (inventoryType == InventoryType.Shortage)
                {
                    invoice.Items = invoice.Items.Where(x => x.Duty < 0).ToList();
                }

                // Decimal places come from the current system parameters so the report formats
                // numbers like the forms do.
                var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
                invoice.DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice;
                invoice.DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue;
                invoice.DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity;
            }
            
            // Generate receives the type and key as passed, alongside the possibly filtered model.
            pdf = InventoryReport.Generate(invoice, inventoryType, inventoryAcKey);

            // A null byte array ends the action with a null result instead of a file.
            if (pdf == null)
            {
                return null;
            }

            var result = new FileContentResult(pdf, "application/pdf");
            // Response can be null when the controller runs without an HTTP context, so the header
            // is added only when it exists.
            if (Response != null)
            {
                // inline asks the browser to display the PDF rather than download it; e.g. id 123
                // gives the file name Inventory_123.pdf.
                Response.Headers.Add("Content-Disposition", "inline; filename=Inventory_" + id + ".pdf");
            }
            
            return result;
        }

        /// <summary>
        /// Forwards the state request unchanged and reports the boolean the API returns as success.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> InventoryState(InventoryStateRequest model)
        {
            bool result = await _pantheonApiTheMoveClient.InventoryState(CurrentUser.PantheonWebApiToken, model);

            return Json(new { success = result });
        }
        
        /// <summary>
        /// Returns the API's delete result as the JSON body; DenyGet makes MVC refuse to serialize
        /// it for GET requests.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> Remove(InventoryDeleteRequest model)
        {
            var result = await _pantheonApiInventoryClient.DeleteInventoryAsync(CurrentUser.PantheonWebApiToken, model);

            return Json(result, JsonRequestBehavior.DenyGet);
        }
        
        /// <summary>
        /// Confirms an inventory at most once. It stops with InventoryAlreadyConfirmed when the
        /// inventory record already holds AcKeyM or AcKeyV. Otherwise the move's document type must
        /// name both DocTypeRef and DocTypeWaste, or the missing-doc-types message is returned. On
        /// success the API response is returned with the inventory record re-read after confirming.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> Confirm(string id)
        {
            var response = new InventoryConfirmResponse();
            var move = await _pantheonApiTheMoveClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);
            var inventory = await _pantheonApiInventoryClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);

            // Either key alone blocks confirmation; e.g. AcKeyM set with AcKeyV empty still counts
            // as already confirmed.
            if (inventory != null && (!string.IsNullOrEmpty(inventory.AcKeyM) || !string.IsNullOrEmpty(inventory.AcKeyV)))
            {
                response.Error = Localizer.Loc.InventoryAlreadyConfirmed;
            }
            else if (move.DocTypeNavigation != null
                && !string.IsNullOrEmpty(move.DocTypeNavigation.DocTypeRef != null ? move.DocTypeNavigation.DocTypeRef.Trim() : move.DocTypeNavigation.DocTypeRef)
                && !string.IsNullOrEmpty(move.DocTypeNavigation.DocTypeWaste != null ? move.DocTypeNavigation.DocTypeWaste.Trim() : move.DocTypeNavigation.DocTypeWaste))
            {
                // Reached only when both doc types are non-blank after trimming; a value of spaces
                // only, such as "   ", sends control to the error branch instead.
                response = await _pantheonApiTheMoveClient.ConfirmInventory(CurrentUser.PantheonWebApiToken,
                    Mapper.Map<ConfirmInventoryRequest>(move));
                // Replaces the Inventory on the API response with a fresh read, so the client sees
                // the record as stored after the confirm call.
                response.Inventory =
                    await _pantheonApiInventoryClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);
            }
            else
            {
                response.Error = Localizer.Loc.CannotConfirmInventorySetExcessAndMissingDocTypes;
            }
            
            // The response is wrapped under result, unlike the other actions, which answer with
            // success.
            return Json(new { result = response });
        }
        
        /// <summary>
        /// Opens an excess or shortage document in its own view. Besides the dropdown data, it
        /// finds the inventory record referenced by the move's Order, or by OrderForm when Order is
        /// empty, and shows its AcKey formatted.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> ExcessOrMissing(string id, string inventoryAcKey, string inventoryType)
        {
            var move = await _pantheonApiTheMoveClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);
            if (move == null)
            {
                return RedirectToAction("Index");
            }
            
            var docTexts = await _pantheonApiDocTextClient.GetAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.DocTexts = Mapper.Map<List<DocTextViewModel>>(docTexts);
        
            // Document types here come from GetWholesaleDocTypes, not from GetInventoryDocTypes as
            // in the other forms.
            List<DocumentType> docTypes = await _pantheonApiDocumentTypeClient
                .GetWholesaleDocTypes(CurrentUser.PantheonWebApiToken, true);
            ViewBag.DocumentTypes = Mapper.Map<List<DocTypeViewModel>>(docTypes);

            List<PaCountry> countries = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            // SelectList uses the Country property for both value and text and preselects nothing.
            ViewBag.Countries = new SelectList(countries, "Country", "Country", null);
            
            var docStatus = await _pantheonApiDocTypeStatusClient.GetAsync(CurrentUser.PantheonWebApiToken, move.DocType);
            ViewBag.DocumentStatuses = Mapper.Map<List<PaDocTypeStatus>>(docStatus);

            List<PaPaymentMethod> paymentMethods = await _pantheonApiPaymentMethodClient
                .GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken); 
            ViewBag.PaymentTypes = paymentMethods;

            List<PaSubject> subjects = await _pantheonApiSubjectClient.GetWarehouses(CurrentUser.PantheonWebApiToken);
            ViewBag.Departments = Mapper.Map<List<DropdownModel>>(subjects);
            
            var users = await _pantheonApiUserClient.GetSysUsers(CurrentUser.PantheonWebApiToken);
            ViewBag.Users = Mapper.Map<List<UserDropdownViewModel>>(users);
            
            var taxes = await _pantheonApiTaxClient.GetAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.Taxes = taxes;
            
            var sendPayRefTemplates = await _pantheonApiSetPayRefTemplateClient.GetAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.ReferenceCodes = Mapper.Map<List<DropdownModel>>(sendPayRefTemplates);
            
            List<PaMeasurementUnit> unitsForDropdown =
                await _pantheonApiMeasurementUnitClient.GetUnitsForDropdownAsync(
                    CurrentUser.PantheonWebApiToken);
            ViewBag.MeasurementUnits = unitsForDropdown;
            
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            
            // Starts as an empty record, so when neither Order nor OrderForm is set the key fields
            // below still read from an instance.
            PaInventoryLink inventory = new PaInventoryLink();
            
            if (!string.IsNullOrEmpty(move.Order))
            {
                inventory = await _pantheonApiInventoryClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, move.Order);
            }
            else if (!string.IsNullOrEmpty(move.OrderForm))
            {
                inventory = await _pantheonApiInventoryClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, move.OrderForm);
            }

            if (move != null)
            {
                // System parameters override formatting on the mapped model, and IsVATObligee is
                // copied for the view.
                var model = Mapper.Map<InventoryExcessOrMissingViewModel>(move);
                model.DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice;
                model.DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue;
                model.DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity;
                model.IsVATObligee = sysParam.IsVATObligee;
                
                model.InventoryAcKey = inventory?.AcKey;
                model.InventoryAcKeyDisplay = !string.IsNullOrEmpty(inventory?.AcKey) ?
                    InvoiceHelper.FormatAcKey(inventory.AcKey) : string.Empty;
                // Any value other than Excess, including null, becomes Shortage. For help, Excess
                // and Shortage each get their own id and anything else gets the class-level id.
                model.InventoryType = inventoryType == InventoryType.Excess ? InventoryType.Excess : InventoryType.Shortage;
                SiteHelpAttributeHelper.SetHelpUrl(this, inventoryType == InventoryType.Excess ? "1007607" : 
                    inventoryType == InventoryType.Shortage ? "1007609" : "1007537");

                return View("ExcessOrMissing", model);  
            }

            return RedirectToAction("Index");
        }
        
        /// <summary>
        /// Saves an excess or shortage document. Items arrive as InvoiceItemsJsonString and are
        /// deserialized into InvoiceItems before ValidateInventoryExcessOrMissingInstance runs.
        /// Only a valid model with an AcKey reaches the update call. A valid model with an empty
        /// AcKey falls through to the error list and returns success false with whatever ModelState
        /// errors exist.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> EditExcessOrMissing(InventoryExcessOrMissingViewModel model)
        {
            if (model == null)
            {
                return HttpNotFound();
            }

            if (!string.IsNullOrEmpty(model.InvoiceItemsJsonString))
            {
                model.InvoiceItems =
                    JsonConvert.DeserializeObject<List<InvoiceItemFormViewModel>>(model.InvoiceItemsJsonString);
            }

            this.ValidateInventoryExcessOrMissingInstance(model);

            var errList = new List<KeyValuePair<string, string>>();
            if (ModelState.IsValid)
            {
                if (!string.IsNullOrEmpty(model.AcKey))
                {
                    var mapResult = Mapper.Map<InvoiceUpdateData>(model);
                    // Author is set to the same fixed literal as the inventory saves.
                    mapResult.Author = "PrometInventura";
                    InvoiceUpdateResponseData result = await _pantheonApiTheMoveClient
                        .UpdateInvoiceAsync(CurrentUser.PantheonWebApiToken, mapResult);
                    if (result.Success)
                    {
                        return Json(new { success = result.Success});
                    }
                    else
                    {
                        return Json(new { success = result.Success, data = Mapper.Map<InventoryExcessOrMissingViewModel>(result) });
                    }
                }
            }
            
            // Collects the first error of each failing field, as Create and Edit do.
            foreach (var pair in ViewData.ModelState)
            {
                if (pair.Value.Errors.Any())
                {
                    errList.Add(new KeyValuePair<string, string>(pair.Key, pair.Value.Errors.First().ErrorMessage));
                }
            }

            return Json(new { success = false, validationErrors = errList });
        }
    }
}
