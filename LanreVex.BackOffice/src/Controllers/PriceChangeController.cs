/*
 * Serves the back-office screens for price-change documents: a filtered grid, a shared create/edit
 * form, line-item adding, validation, confirmation, PDF export and removal. Every action passes
 * the current user's API token to one of the injected remote clients, then maps the result with
 * AutoMapper into a view model or an anonymous JSON reply. The create and edit pages both render
 * the "Create" view, which is filled from lookup lists placed in ViewBag plus decimal-place and
 * price-label settings read from the system parameters. Saving posts the header with its line
 * items packed into a JSON string. The server unpacks that string, validates, and answers with a
 * success flag and either the saved data or a list of per-field errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using Newtonsoft.Json;
using AutoMapper;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.BackOffice.PdfReports;
using ReportData = LanreVex.BackOffice.PdfReports.PriceChangeReport;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Price changing controller
    /// </summary>
    [RedirectAuthorize(Roles = "PROMETSPRCENE")]
    [SiteHelp(HelpId = "1007498")]
    public class PriceChangeController : SeltatixController
    {
        /// <summary>
        /// Clients are assigned once in the constructor, and each action call passes
        /// CurrentUser.PantheonWebApiToken rather than holding a session of its own.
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
        private readonly IPantheonApiTheMoveItemClient _pantheonApiTheMoveItemClient;
        private readonly IPantheonApiTPaReportsClient _pantheonApiTPaReportsClient;

        /// <summary>
        /// Constructor
        /// </summary>
        public PriceChangeController(IAuthInfo authInfo,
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
            IPantheonApiTPaReportsClient pantheonApiTPaReportsClient
        )
            : base(authInfo)
        {
            // Each injected client goes into its matching field, while authInfo goes to the base
            // class; the inherited _authInfo is later handed to ReportsHelper.FormatReportTree.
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
            _pantheonApiTPaReportsClient = pantheonApiTPaReportsClient;
        }

        // GET: /PriceChange
        /// <summary>
        /// Main page with price changing list
        /// </summary>
        [SiteHelp(HelpId = "1000000286", ExampleHelpId = "1000002945")]
        public async Task<ActionResult> Index()
        {
            // System parameters are loaded so the grid can format prices, values and quantities
            // with the configured decimal places.
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            var docTypes = await _pantheonApiDocumentTypeClient.GetPriceChangeDocTypes(CurrentUser.PantheonWebApiToken);
            // The price-change document types are mapped to DocTypeViewModel for the view's
            // document-type selection.
            ViewBag.DocumentTypes = Mapper.Map<List<DocTypeViewModel>>(docTypes);

            var model = new WholesaleGridFilterModel
            {
                DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice,
                DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue,
                DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity,
            };

            // The report tree is requested for the fixed form key; a null or empty result leaves
            // model.ReportTree unset, so the view gets no report menu.
            var repTree = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometSprCene");
            if (repTree != null && repTree.Count > 0)
            {
                model.ReportTree = ReportsHelper.FormatReportTree(repTree, _authInfo);
            }

            return View(model);
        }

        [HttpPost]
        public async Task<JsonResult> PriceChangeList(WholesaleGridFilterModel filterModel)
        {
            // The posted filter is mapped to a PaMoveListRequest, and
            // DataTablesHelper.SetFilteringData then combines it with the current Request before
            // the list call.
            var req = DataTablesHelper.SetFilteringData<PaMoveListRequest>(Mapper.Map<PaMoveListRequest>(filterModel), Request);
            var resultData = await _pantheonApiTheMoveClient.GetPriceChangeListAsync(CurrentUser.PantheonWebApiToken, req);
            // The grid reply is built from the API result together with the original filter model,
            // converting PaMove rows into PriceChangeGridData.
            var model = DataTablesHelper.GenerateDataTablesResponse<PaMove, PriceChangeGridData>(resultData, filterModel);

            // The reply is returned as JSON with AllowGet, so the same payload shape would also be
            // served to a GET.
            return Json(model, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        [SiteHelp(ExampleHelpId = "1000002942")]
        public async Task<ActionResult> Create(string selectedDocType = null)
        {
            // Unlike Index, the raw document-type list goes into ViewBag unmapped, and it also
            // drives the default type chosen below.
            var docTypes = await _pantheonApiDocumentTypeClient.GetPriceChangeDocTypes(CurrentUser.PantheonWebApiToken);
            ViewBag.DocumentTypes = docTypes;

            var warehouses =
                await _pantheonApiSubjectClient.GetWarehouses(CurrentUser.PantheonWebApiToken);
            ViewBag.Warehouses = Mapper.Map<List<DropdownModel>>(warehouses);

            var departments =
                await _pantheonApiSubjectClient.GetDepartments(CurrentUser.PantheonWebApiToken);
            ViewBag.Departments = Mapper.Map<List<DropdownModel>>(departments);

            var measurementUnits = await _pantheonApiMeasurementUnitClient.GetUnitsForDropdownAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.MeasurementUnits = measurementUnits;

            // Statuses come for the requested type or, failing that, the first listed type; with
            // selectedDocType null and types [A, B], statuses for A are fetched, and an empty type
            // list passes null.
            var statuses = await _pantheonApiDocTypeStatusClient.GetAsync(CurrentUser.PantheonWebApiToken,
                !string.IsNullOrEmpty(selectedDocType) ? selectedDocType : docTypes.FirstOrDefault()?.DocType);
            var documentStatuses = Mapper.Map<List<PaDocTypeStatus>>(statuses);
            ViewBag.DocumentStatuses = documentStatuses;

            var users = await _pantheonApiUserClient.GetSysUsers(CurrentUser.PantheonWebApiToken);
            ViewBag.Users = Mapper.Map<List<UserDropdownViewModel>>(users);
            // The clerk is the entry in the user list whose Id equals the current user's; if none
            // matches, ClerkId becomes 0 in the model below.
            var clerk = users.FirstOrDefault(x => x.Id == CurrentUser.Id);

            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            var repTree = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometSprCene");

            // The same choice as the status lookup, but an empty or null type list yields
            // string.Empty instead of null, so DocType is never null.
            var setDocType = !string.IsNullOrEmpty(selectedDocType)
                ? selectedDocType 
                : docTypes != null && docTypes.Any() ? docTypes[0].DocType : string.Empty;

            // The new document starts dated at server local time, with the number formats and four
            // price-column labels taken from system parameters.
            var model = new PriceChangeCreateViewModel
            {
                DocType = setDocType,
                ClerkId = clerk?.Id ?? 0,
                Status = documentStatuses != null && documentStatuses.Count > 0
                        ? documentStatuses.OrderBy(o=>o.Status).First().Status
                        : "N",
                Date = DateTime.Now,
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

            // As in Index, the report tree is attached only when at least one node came back.
            if (repTree != null && repTree.Count > 0)
            {
                model.ReportTreeViewModel = ReportsHelper.FormatReportTree(repTree, _authInfo);
            }

            // The view is named explicitly because Edit renders the same "Create" view.
            return View("Create", model);
        }

        [HttpPost]
        public async Task<ActionResult> Create(PriceChangeCreateViewModel model)
        {
            // A null bound model returns 404 before any parsing or validation.
            if (model == null)
            {
                return HttpNotFound();
            }

            // Line items arrive as one JSON string and are deserialized before validation so the
            // validator sees them; an empty string leaves model.Items as bound.
            if (!string.IsNullOrEmpty(model.ItemsJsonString))
            {
                var items = JsonConvert.DeserializeObject<List<PriceChangePositionViewModel>>(model.ItemsJsonString);
                model.Items = items;
            }

            // Validation must run before ModelState.IsValid is read, otherwise anything it records
            // would not block the save.
            this.ValidatePriceChangeCreateInstance(model);
            var errors = new List<KeyValuePair<string, string>>();

            if (ModelState.IsValid)
            {
                // Only a model without an AcKey is created here; one that already carries a key
                // skips creation and falls through to the ErrorSavingInvoice reply.
                if (string.IsNullOrEmpty(model.AcKey))
                {
                    var data = Mapper.Map<InvoiceCreateData>(model);
                    // Author is fixed to "PriceChange" on create, and Edit sets the same value on
                    // update.
                    data.Author = "PriceChange";
                    var response =
                        Mapper.Map<WholesaleCreateResponseViewModel>(
                            await _pantheonApiTheMoveClient.CreateInvoiceAsync(CurrentUser.PantheonWebApiToken, data));

                    // On success the document is re-read by the returned AcKey, so the client
                    // receives the stored version, including any server-assigned values.
                    if (response.Success)
                    {
                        var success = response.Success;
                        var newEntity = await _pantheonApiTheMoveClient.GetByIdAsync(
                            CurrentUser.PantheonWebApiToken, response.AcKey);
                        var newModel = Mapper.Map<PriceChangeCreateViewModel>(newEntity);

                        return Json(new { success, data = newModel });
                    }

                    // invalid
                    return Json(new { success = response.Success, data = Mapper.Map<PriceChangeCreateViewModel>(response) });
                }

                // failed to save
                model.Error = Localizer.Loc.ErrorSavingInvoice;
                // This reply, carrying ErrorSavingInvoice, is reached only when the posted model
                // already had an AcKey.
                return Json(new { success = false, data = model });
            }

            // Only the first message per field is kept, and fields without errors are skipped; two
            // errors on "Date" send just the first.
            foreach (var item in ViewData.ModelState)
            {
                if (item.Value.Errors.Any())
                {
                    errors.Add(new KeyValuePair<string, string>(item.Key, item.Value.Errors.First().ErrorMessage));
                }
            }

            // The invalid-model reply carries errors instead of data, so the client must check
            // which of the two properties is present.
            return Json(new { success = false, errors });
        }

        [HttpGet]
        [SiteHelp(ExampleHelpId = "1000002942")]
        public async Task<ActionResult> Edit(string id)
        {
            // A document that cannot be found sends the user back to the list instead of showing
            // an empty form.
            var move = await _pantheonApiTheMoveClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);
            if (move == null)
            {
                return RedirectToAction("Index");
            }

            var docTypes = await _pantheonApiDocumentTypeClient.GetPriceChangeDocTypes(CurrentUser.PantheonWebApiToken);
            ViewBag.DocumentTypes = docTypes;

            var warehouses =
                await _pantheonApiSubjectClient.GetWarehouses(CurrentUser.PantheonWebApiToken);
            ViewBag.Warehouses = Mapper.Map<List<DropdownModel>>(warehouses);

            var departments =
                await _pantheonApiSubjectClient.GetDepartments(CurrentUser.PantheonWebApiToken);
            ViewBag.Departments = Mapper.Map<List<DropdownModel>>(departments);

            var measurementUnits = await _pantheonApiMeasurementUnitClient.GetUnitsForDropdownAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.MeasurementUnits = measurementUnits;

            // Statuses are loaded for the stored document's own type, not for a type chosen on the
            // form.
            var statuses = await _pantheonApiDocTypeStatusClient.GetAsync(CurrentUser.PantheonWebApiToken, move.DocType);
            ViewBag.DocumentStatuses = Mapper.Map<List<PaDocTypeStatus>>(statuses);

            var users = await _pantheonApiUserClient.GetSysUsers(CurrentUser.PantheonWebApiToken);
            ViewBag.Users = Mapper.Map<List<UserDropdownViewModel>>(users);
            // по коду Паскаля, поле clerk заполняется только при CREATE
            var clerk = users.FirstOrDefault(x => x.Id == CurrentUser.Id);

            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            var repTree = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometSprCene");

            // The form model is built from the stored document, and the assignments after it
            // overwrite the display settings with current system parameters.
            var model = Mapper.Map<PriceChangeCreateViewModel>(move);

            // The stored note is reduced to plain text by PdfHelper.GetNotePlainText before it is
            // shown for editing.
            model.Note = PdfHelper.GetNotePlainText(model.Note);
            model.DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice;
            model.DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue;
            model.DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity;
            model.Price1Text = sysParam.Price1;
            model.Price2Text = sysParam.Price2;
            model.Price3Text = sysParam.Price3;
            model.Price4Text = sysParam.Price4;
            model.SetsItemSrchSubjCode = sysParam.SetsItemSrchSubjCode;

            if (repTree != null && repTree.Count > 0)
            {
                model.ReportTreeViewModel = ReportsHelper.FormatReportTree(repTree, _authInfo);
            }

            // The "Create" view is reused, so the posted form comes back with an AcKey and is
            // routed to the Edit POST.
            return View("Create", model);
        }

        [HttpPost]
        public async Task<ActionResult> Edit(PriceChangeCreateViewModel model)
        {
            if (model == null)
            {
                return HttpNotFound();
            }

            // Items are unpacked from the JSON string here as well, before validation, as in
            // Create.
            if (!string.IsNullOrEmpty(model.ItemsJsonString))
            {
                var items = JsonConvert.DeserializeObject<List<PriceChangePositionViewModel>>(model.ItemsJsonString);
                model.Items = items;
            }

            this.ValidatePriceChangeCreateInstance(model);
            var errors = new List<KeyValuePair<string, string>>();

            if (ModelState.IsValid)
            {
                // Only a model with an AcKey is updated; without one the action skips the update
                // and returns the ErrorSavingInvoice reply.
                if (!string.IsNullOrEmpty(model.AcKey))
                {
                    // Update instance

                    var data = Mapper.Map<InvoiceUpdateData>(model);
                    data.Author = "PriceChange";
                    var response = await _pantheonApiTheMoveClient.UpdateInvoiceAsync(CurrentUser.PantheonWebApiToken, data);

                    if (response.Success)
                    {
                        // A successful update returns only the flag, with no refreshed data,
                        // unlike a successful create.
                        return Json(new { success = response.Success });
                    }

                    // A failed update maps the API response into the form model so the client can
                    // show what came back.
                    return Json(new { success = response.Success, data = Mapper.Map<PriceChangeCreateViewModel>(response) });
                }

                // ошибка при сохранении
                model.Error = Localizer.Loc.ErrorSavingInvoice;
                // This reply is reached only when the posted model had no AcKey.
                return Json(new { success = false, data = model });
            }

            // Field errors are gathered the same way as in Create, keeping only the first message
            // per key.
            foreach (var item in ViewData.ModelState)
            {
                if (item.Value.Errors.Any())
                {
                    errors.Add(new KeyValuePair<string, string>(item.Key, item.Value.Errors.First().ErrorMessage));
                }
            }

            return Json(new { success = false, errors });
        }

        [HttpPost]
        public async Task<ActionResult> CreateItem(IdentCreateModel model)
        {
            // The posted item is mapped to InvoiceItemCreateData and added through the item
            // client.
            var data = Mapper.Map<InvoiceItemCreateData>(model);
            var response = await _pantheonApiTheMoveItemClient.AddInvoiceItemAsync(CurrentUser.PantheonWebApiToken, data);

            var item = new MoveItemGridData();
            // The add counts as successful only when a response exists and its Status equals "T";
            // the new row is then re-read by AcKey and AnNo for the grid.
            if (response != null && response.Status == "T")
            {
                var newItem =
                    await _pantheonApiTheMoveItemClient.GetPriceChangeItemByIdAsync(CurrentUser.PantheonWebApiToken,
                        response.AcKey, response.AnNo);
                item = Mapper.Map<MoveItemGridData>(newItem);
            }

            // With a null or failed response, success is false and item stays an empty
            // MoveItemGridData instead of null.
            return Json(new { success = response?.Status == "T", item });
        }

        [HttpGet]
        public async Task<ActionResult> PriceChangePdf(string id)
        {
            // The document is loaded and mapped to the same model the form uses, which is also the
            // input of the PDF generator.
            var entity = await _pantheonApiTheMoveClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);
            var invoice = Mapper.Map<PriceChangeCreateViewModel>(entity);

            // Items, and then the decimal settings, are filled in only when the mapped document is
            // not null.
            if (invoice != null)
            {
                var items = await _pantheonApiTheMoveItemClient.GetPriceChangeItemsByAcKeyAsync(CurrentUser.PantheonWebApiToken, invoice.AcKey);

                invoice.Items = Mapper.Map<List<PriceChangePositionViewModel>>(items);

                var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
                invoice.DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice;
                invoice.DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue;
                invoice.DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity;
            }

            // ReportData.Generate builds the PDF bytes from the filled model.
            var data = ReportData.Generate(invoice);
            if (data == null)
            {
                // When no bytes are produced, the action returns null, which ASP.NET MVC sends as
                // an empty response.
                return null;
            }

            var result = new FileContentResult(data, "application/pdf");
            if (Response != null)
            {
                // The header asks the browser to show the PDF inline; for id "42" the file name is
                // PriceChange_42.pdf, and the header is added only when Response is available.
                Response.Headers.Add("Content-Disposition", "inline; filename=PriceChange_" + id + ".pdf");
            }

            return result;
        }

        [HttpPost]
        public async Task<ActionResult> CreatePriceChangeDoc(CreatePriceChangeRequest model)
        {
            // The posted request goes to the API unchanged, and its result is returned as the
            // success value.
            var result = await _pantheonApiTheMoveClient.CreatePriceChangeDoc(CurrentUser.PantheonWebApiToken, model);
            return Json(new {success = result});
        }

        [HttpPost]
        public async Task<ActionResult> Validate(string id)
        {
            var entity = await _pantheonApiTheMoveClient.IsPriceChangeValid(CurrentUser.PantheonWebApiToken, id);
            
            // The validation result is mapped to PriceChangeConfirmResponseViewModel; success
            // mirrors IsValid, while data carries the full response.
            var response = Mapper.Map<PriceChangeConfirmResponseViewModel>(entity);
            return Json(new {success = response.IsValid, data = response});
        }

        [HttpPost]
        public async Task<ActionResult> Confirm(string id)
        {
            // The id is wrapped in a GetByIdRequest, the shape the confirm call expects.
            var request = new GetByIdRequest
            {
                Id = id
            };

            var result = await _pantheonApiTheMoveClient.ConfirmPriceChange(CurrentUser.PantheonWebApiToken, request);
            return Json(new {success = result});
        }

        [HttpPost]
        public async Task<ActionResult> Remove(string acKey)
        {
            // After the removal call, the user is redirected to the list without the call's
            // outcome being inspected.
            await _pantheonApiTheMoveClient.RemoveInvoiceAsync(CurrentUser.PantheonWebApiToken, acKey);
            return RedirectToAction("Index");
        }
    }
}
