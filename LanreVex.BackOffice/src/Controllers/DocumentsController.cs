/*
 * An MVC controller for the document screens. It serves the list grid, the create and edit form,
 * attachment download and preview, lookups for type-ahead fields, deleting and restoring, links
 * between documents, workflow runs, and sending a document key to the editor for its kind. Every
 * action calls an injected back-end client with the current user's API token. Results are mapped
 * through AutoMapper into view models and returned as a view, a redirect or JSON. The Create and
 * Edit posts validate in two stages, the entity before the save call and the metadata after it. On
 * failure they refill the same ViewBag lists the GET actions fill, so the shared "Create" view can
 * be shown again. TempData carries attachment errors from the Create post across its redirect to
 * the Edit GET.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using DocumentGridItemData = LanreVex.BackOffice.Models.DocumentGridItemData;
using TaskGridItemData = LanreVex.BackOffice.Models.TaskGridItemData;
using LanreVex.BackOffice.Authorization;
using System.Threading.Tasks;
using LanreVex.BackOffice.Attributes;
using AutoMapper;
using LanreVex.Contracts.DataContracts;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using System.Net.Http;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.BackOffice.Models.Typeahead;
using LanreVex_Data.Localizations;
using LanreVex.BackOffice.Services.Interfaces;


namespace LanreVex.BackOffice.Controllers
{

    /// <summary>
    /// These role and granule lists apply to every action. The exception is an action marked
    /// OverrideAuthorization, whose own RedirectAuthorize replaces them. Index and DocumentList use
    /// that to leave out GR_TO.
    /// </summary>
    [SiteHelp(HelpId = "1007500", ExampleHelpId = "1000003476")]
    [RedirectAuthorize(Roles = "SIFMNEMODOCS", Granules = "GR_DT,GR_B2B,GR_WR,GR_TO")]
    public class DocumentsController : SeltatixController
    {
        /// <summary>
        /// There is one client per back-end resource. Each is set once in the constructor and never
        /// reassigned, so all actions of a request share the same instances.
        /// </summary>
        private readonly IPantheonApiDocumentClient _pantheonApiDocumentClient;
        private readonly IPantheonApiClassificationClient _pantheonApiClassificationClient;
        private readonly IPantheonApiDocumentTypeClient _pantheonApiDocumentTypeClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IPantheonApiTaskClient _pantheonApiTaskClient;
        private readonly IPantheonApiDepartmentClient _pantheonApiDepartmentClient;
        private readonly IPantheonApiDocTypeStatusClient _pantheonApiDocTypeStatusClient;
        private readonly IPantheonApiUserClient _pantheonApiUserClient;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly IPantheonApiCountryClient _pantheonApiCountryClient;
        private readonly IPantheonApiCurrencyClient _pantheonApiCurrencyClient;
        private readonly IPantheonApiWorkflowDefinitionClient _pantheonApiWorkflowDefinitionClient;
        private readonly IPantheonApiUsersClient _pantheonApiUsersClient;
        private readonly IPantheonApiPaymentMethodClient _pantheonApiPaymentMethodClient;
        private readonly IPantheonApiSettingsClient _pantheonApiSettingsClient;
        private readonly IPantheonApiCostDrvClient _pantheonApiCostDrvClient;
        /// <summary>
        /// Only SearchWorkers reads this service. Every other lookup goes through the API clients
        /// with the user's token.
        /// </summary>
        private readonly IEmployeesService _employeesService;

        /// <summary>
        /// Assignment is by name, so the parameter order, which differs from the field order, has
        /// no effect. The base constructor keeps authInfo, and later actions read it as _authInfo
        /// for the granule and delete-right checks.
        /// </summary>
        public DocumentsController(IAuthInfo authInfo, IPantheonApiDocumentClient pantheonApiDocumentClient, IPantheonApiClassificationClient pantheonApiClassificationClient, IPantheonApiDocumentTypeClient pantheonApiDocumentTypeClient,
            IPantheonApiSubjectClient pantheonApiSubjectClient, IPantheonApiTaskClient pantheonApiTaskClient, IPantheonApiDepartmentClient pantheonApiDepartmentClient, IPantheonApiDocTypeStatusClient pantheonApiDocTypeStatusClient,
            IPantheonApiUserClient pantheonApiUserClient, IPantheonApiSysParamClient pantheonApiSysParamClient, IPantheonApiCountryClient pantheonApiCountryClient, IPantheonApiCurrencyClient pantheonApiCurrencyClient,
            IPantheonApiWorkflowDefinitionClient pantheonApiWorkflowDefinitionClient, IPantheonApiUsersClient pantheonApiUsersClient, IPantheonApiPaymentMethodClient pantheonApiPaymentMethodClient,
            IEmployeesService employeesService, IPantheonApiSettingsClient pantheonApiSettingsClient, IPantheonApiCostDrvClient pantheonApiCostDrvClient) : base(authInfo)
        {
            _pantheonApiDocumentClient = pantheonApiDocumentClient;
            _pantheonApiClassificationClient = pantheonApiClassificationClient;
            _pantheonApiDocumentTypeClient = pantheonApiDocumentTypeClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _pantheonApiTaskClient = pantheonApiTaskClient;
            _pantheonApiDepartmentClient = pantheonApiDepartmentClient;
            _pantheonApiDocTypeStatusClient = pantheonApiDocTypeStatusClient;
            _pantheonApiUserClient = pantheonApiUserClient;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _pantheonApiCountryClient = pantheonApiCountryClient;
            _pantheonApiCurrencyClient = pantheonApiCurrencyClient;
            _pantheonApiWorkflowDefinitionClient = pantheonApiWorkflowDefinitionClient;
            _pantheonApiUsersClient = pantheonApiUsersClient;
            _pantheonApiPaymentMethodClient = pantheonApiPaymentMethodClient;
            _employeesService = employeesService;
            _pantheonApiSettingsClient = pantheonApiSettingsClient;
            _pantheonApiCostDrvClient = pantheonApiCostDrvClient;
        }

        /// <summary>
        /// List View
        /// </summary>
        [OverrideAuthorization]
        [RedirectAuthorize(Roles = "SIFMNEMODOCS", Granules = "GR_DT,GR_B2B,GR_WR")]
        public async Task<ActionResult> Index(bool showDeleted = false)
        {
            // The four lookup lists go into ViewBag for the filter dropdowns. Each back-end call
            // is awaited in turn, so they run one after another, not in parallel.
            ViewBag.DocumentTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetDocumentTypeAsync(CurrentUser.PantheonWebApiToken));
            ViewBag.Classifications = Mapper.Map<List<DropdownModel>>(await _pantheonApiClassificationClient.GetClassificationsAsyncAuth(CurrentUser.PantheonWebApiToken));
            ViewBag.Users = Mapper.Map<List<UserDropdownViewModel>>(await _pantheonApiUserClient.GetSysUsers(CurrentUser.PantheonWebApiToken));
            ViewBag.DocumentStatuses = Mapper.Map<List<PaDocTypeStatus>>(await _pantheonApiDocTypeStatusClient.GetForDMSAsync(CurrentUser.PantheonWebApiToken));
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            var model = new DocumentsGridFilterModel();
            // The decimal-place settings from system parameters travel with the filter model, so
            // the grid can format price, value and quantity columns.
            model.DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice;
            model.DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue;
            model.DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity;
            // This relies on the model's constructor giving DateTo a value, because Value throws
            // InvalidOperationException on an empty nullable. The upper bound moves one day later,
            // so a default bound of day D becomes D+1.
            model.DateTo = model.DateTo.Value.AddDays(1);
            model.ShowDeleted = showDeleted;

            // Only users with the GR_B2B granule get their own subject preset as the grid filter.
            // Others start with SubjectId left at the model default.
            if (_authInfo.HasGranule("GR_B2B"))
            {
                // The user record is fetched by the current user's QId with "DefaultPermissions"
                // passed as given. Only its Subject is read.
                var seltatixUser = await _pantheonApiUsersClient.GetUserAsync(CurrentUser.PantheonWebApiToken, CurrentUser.QId, "DefaultPermissions");
                model.SubjectId = seltatixUser.Subject;
            }
            // The list page asks for workflows with WizardType "I", while the create and edit form
            // asks with "W", so the two screens show different workflow buttons.
            var workflows = await _pantheonApiWorkflowDefinitionClient.GetFormWorkflows(CurrentUser.PantheonWebApiToken, new GetFormWorkflowsModel() { FormName = "MNDocuments%", FormName2 = "SELTATIX", WizardType = "I" });
            model.Workflows = Mapper.Map<List<FormButton>>(workflows);

            return View(model);
        }

        [HttpPost]
        [OverrideAuthorization]
        [RedirectAuthorize(Roles = "SIFMNEMODOCS", Granules = "GR_DT,GR_B2B,GR_WR")]
        public async Task<JsonResult> DocumentList(DocumentsGridFilterModel filterModel)
        {
            // The filter model is mapped to the API request. The helper then adds the grid's
            // paging, sorting and search values, read from the raw Request, before the back-end
            // query.
            var data = DataTablesHelper.SetFilteringData<DocumentsListRequest>(Mapper.Map<DocumentsListRequest>(filterModel), Request);          
            // The page of PaDocument records is turned into grid rows of DocumentGridItemData.
            // filterModel is passed along, and the helper uses it to build the reply.
            var result = DataTablesHelper.GenerateDataTablesResponse<PaDocument, DocumentGridItemData>(await _pantheonApiDocumentClient.GetDocumentsAsync(CurrentUser.PantheonWebApiToken, data), filterModel);
            // Json without AllowGet refuses GET requests in MVC, so the grid must post to this
            // action. That matches its HttpPost attribute.
            return Json(result);
        }

        [HttpGet]
        [SiteHelp(HelpId = "1007500", ExampleHelpId = "1000003410")]
        public async Task<ActionResult> Create(string selectedDocType = null)
        {
            // The countries are fetched once and used twice: as a plain dropdown list sorted by Id
            // for prefixes, and as country view models.
            var countries = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var countriesDropdownModel = Mapper.Map<List<DropdownModel>>(countries);

            ViewBag.Prefixes = new SelectList(countriesDropdownModel.OrderBy(x => x.Id), "Id", "Name");
            ViewBag.Countries = Mapper.Map<List<CountryDropdownViewModel>>(countries);
            ViewBag.SubjectContacts = SubjectContactHelper.GetSubjectContactOptions();
            // Each option shows the code and the name, so currency "X" named "Y" gives the text "X
            // - Y" with value "X". The projection is lazy and runs when the view enumerates it.
            ViewBag.CurrencyTypes = (await _pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken)).Select(s => new SelectListItem { Value = s.Currency, Text = s.Currency + " - " + s.Name });
            ViewBag.PaymentTypes = await _pantheonApiPaymentMethodClient.GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken);
            var docTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetDocumentTypeAsync(CurrentUser.PantheonWebApiToken));
            ViewBag.DocumentTypes = docTypes;
            // The requested type wins when it is non-empty. Otherwise the first mapped type's Id
            // is used, or an empty string when the list is null or empty. With no argument and
            // types [A, B], the form opens on A.
            var defaultDocType = !string.IsNullOrEmpty(selectedDocType) ? selectedDocType : (docTypes != null && docTypes.Count() > 0 ? docTypes.FirstOrDefault().Id : string.Empty);
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            var settings = await _pantheonApiSettingsClient.GetDefaults(CurrentUser.PantheonWebApiToken);

            var workflows = await _pantheonApiWorkflowDefinitionClient.GetFormWorkflows(CurrentUser.PantheonWebApiToken, new GetFormWorkflowsModel() { FormName = "MNDocuments%", FormName2 = "SELTATIX", WizardType = "W" });

            // A new document starts with the current time, write permission, not read-only and not
            // deleted. Its partner is the company from system parameters, and the four price
            // captions come from the same record.
            var model = new DocumentCreateDataModel()
            {
                Date = DateTime.Now,
                DocumentTypeId = defaultDocType,
                Price1Text = sysParam.Price1,
                Price2Text = sysParam.Price2,
                Price3Text = sysParam.Price3,
                Price4Text = sysParam.Price4,
                Permission = Permissions.DocumentPermission.Write,
                IsReadonly = false,
                IsDeleted = false,
                PartnerId = sysParam.AcOurCompany,
                PartnerName = sysParam.AcOurCompanyName,
                Workflows = Mapper.Map<List<FormButton>>(workflows)
            };

            // Classification is preset only when the settings hold a default qid. The selected
            // pair and the default pair both get the same id and description.
            if (settings.AnDefClassificationQid.HasValue)
            {
                model.ClassificationId = settings.AnDefClassificationQid.Value;
                model.ClassificationName = settings.ClassifDesc;
                model.DefaultClassificationId = settings.AnDefClassificationQid.Value;
                model.DefaultClassificationName = settings.ClassifDesc;
            }

            return View(model);
        }

        [HttpPost]
        public async Task<ActionResult> Create(DocumentCreateDataModel model, List<HttpPostedFileBase> uploadFiles)
        {
            // Entity-level checks record their findings in ModelState. They are read through
            // ModelState.IsValid together with the file check below.
            this.ValidateCreateInstance(model);

            // At least one file is required. A list holding any null entry, which MVC binds for an
            // empty file input, is rejected as well. So when ModelState is valid below,
            // uploadFiles is a non-null list with no null items.
            if (uploadFiles == null || !uploadFiles.Any() || uploadFiles.Any(a => a == null))
            {
                ModelState.AddModelError("Files", LanreVex_Data.Localizations.Localizer.Loc.RequiredInput);
            }

            if (ModelState.IsValid)
            {
                var paDocument = Mapper.Map<PaDocument>(model);
                // Every new document is created with status "O". The posted model does not choose
                // it.
                paDocument.Status = "O";
                // Each upload is read into a byte array and sent with the document in one create
                // call.
                paDocument.Files = uploadFiles.StreamToByteArrayFiles();
               
                // The document is created before metadata validation runs, so the metadata checks
                // see ModelState after the save. A null result means the call produced nothing
                // usable.
                var createResult = await _pantheonApiDocumentClient.CreateDocument(CurrentUser.PantheonWebApiToken, paDocument);

                //Validate only when no entity errors
                this.ValidateMetaData(model);

                // Only a non-null result with valid metadata goes further. A non-null result with
                // metadata errors falls through and shows the form again with those errors and no
                // extra message.
                if (createResult != null && ModelState.IsValid)
                {
                    // Backend error
                    if (createResult.Error != null)
                    {
                        // The back end's error text goes to ViewBag, and the returned storage info
                        // is copied onto the model so the form shown again keeps it.
                        ViewBag.Error = createResult.Error;
                        model.DocumentStorage = createResult.DocumentStorage;
                    }

                    else if (createResult.TaskId.HasValue)
                    {
                        // When the back end started a task, the user goes straight to editing the
                        // new document. This skips the TempData handoff and the move-link step in
                        // the branch below.
                        return RedirectToAction("Edit", "Documents", new { qId = createResult.Id });
                    }
                    else 
                    {
                        // The errors are stored as a JSON string because TempData must survive the
                        // redirect. Edit GET reads them back into ViewBag.AttachmentErrors, and
                        // only on that next request.
                        if (createResult.AttachmentPaasErrors !=null && createResult.AttachmentPaasErrors.Count > 0) {
                            TempData["AttachmentPaasErrors"] = JsonConvert.SerializeObject(createResult.AttachmentPaasErrors);
                        }

                        // Handle ReceivedBill Moves
                        if (model.Redirect)
                        {
                            // With Redirect set, the new document's AcKey is exchanged for a move
                            // link. The user then lands in the ReceivedBills editor instead of
                            // this one. An empty link gives a 404.
                            var moveLink = await _pantheonApiDocumentClient.AddMoveLink(CurrentUser.PantheonWebApiToken, createResult.AcKey);

                            if (string.IsNullOrEmpty(moveLink))
                            {
                                return HttpNotFound();
                            }
                            return RedirectToAction("Edit", "ReceivedBills", new { model = moveLink });
                        }
                        else
                        {
                            return RedirectToAction("Edit", new { qId = createResult.Id });
                        }
                    }
                }
                else if (createResult == null)
                    ModelState.AddModelError(String.Empty, LanreVex_Data.Localizations.Localizer.Loc.ErrorSaving);
            }
            else
            {
                this.ValidateMetaData(model);
            }

            // when error show view
            var countries = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var countriesDropdownModel = Mapper.Map<List<DropdownModel>>(countries);
            var docTypes = await _pantheonApiDocumentTypeClient.GetDocumentTypeAsync(CurrentUser.PantheonWebApiToken);

            ViewBag.Prefixes = new SelectList(countriesDropdownModel.OrderBy(x => x.Id), "Id", "Name");
            ViewBag.Countries = Mapper.Map<List<CountryDropdownViewModel>>(countries);
            ViewBag.SubjectContacts = SubjectContactHelper.GetSubjectContactOptions();
            ViewBag.CurrencyTypes = (await _pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken)).Select(s => new SelectListItem { Value = s.Currency, Text = s.Currency + " - " + s.Name });
            ViewBag.PaymentTypes = await _pantheonApiPaymentMethodClient.GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.DocumentTypes = Mapper.Map<List<DocTypeViewModel>>(docTypes);

            // The document type's view setting is taken from the raw type records whose DocType
            // equals the posted DocumentTypeId. It is null when none matches. DocType is then
            // aligned with the same id.
            model.DocTypeView = docTypes.Where(x => x.DocType == model.DocumentTypeId).Select(x => x.DocTypeView).FirstOrDefault();
            model.DocType = model.DocumentTypeId;

            return View(model);
        }

        [HttpGet]
        [OverrideAuthorization]
        [RedirectAuthorize(Roles = "SIFMNEMODOCS", Granules = "GR_DT,GR_B2B,GR_WR,GR_TO")]
        [SiteHelp(HelpId = "1007500", ExampleHelpId = "1000003410")]
        public async Task<ActionResult> Edit(int qId, string refUrl = null)
        {
            // The document is looked up by its numeric qId. Any miss ends in 404 before the
            // dropdown lists are loaded.
            var document = await _pantheonApiDocumentClient.GetDocumentByQIdAsync(CurrentUser.PantheonWebApiToken, qId);

            if (document == null)
            {
                return HttpNotFound();
            }

            var countries = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var countriesDropdownModel = Mapper.Map<List<DropdownModel>>(countries);
            var docTypes = await _pantheonApiDocumentTypeClient.GetDocumentTypeAsync(CurrentUser.PantheonWebApiToken);

            ViewBag.Prefixes = new SelectList(countriesDropdownModel.OrderBy(x => x.Id), "Id", "Name");
            ViewBag.Countries = Mapper.Map<List<CountryDropdownViewModel>>(countries);
            ViewBag.SubjectContacts = SubjectContactHelper.GetSubjectContactOptions();
            ViewBag.CurrencyTypes = (await _pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken)).Select(s => new SelectListItem { Value = s.Currency, Text = s.Currency + " - " + s.Name });
            ViewBag.PaymentTypes = await _pantheonApiPaymentMethodClient.GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.DocumentTypes = Mapper.Map<List<DocTypeViewModel>>(docTypes);
            // Reading TempData marks the entry for removal at the end of the request. So
            // attachment errors from a Create post appear once, on the first Edit view after it,
            // and a refresh leaves them out.
            ViewBag.AttachmentErrors = TempData["AttachmentPaasErrors"] != null ? TempData["AttachmentPaasErrors"].ToString() : null;
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            var workflows = await _pantheonApiWorkflowDefinitionClient.GetFormWorkflows(CurrentUser.PantheonWebApiToken, new GetFormWorkflowsModel() { FormName = "MNDocuments%", FormName2 = "SELTATIX", WizardType = "W" });
            var formButtons = new List<FormButton>();
            // Each workflow becomes a button whose OnClick calls the client function with this
            // document and that workflow. qId 42 and workflow 7 give "runWorkFlowForDocument(42,
            // 7)".
            foreach (var element in workflows)
            {
                var formButton = Mapper.Map<FormButton>(element);
                formButton.OnClick = string.Format("runWorkFlowForDocument({0}, {1})", qId, element.WorkflowId);
                formButtons.Add(formButton);
            }

            // The helper builds the edit model from the document, its metadata, the auth info,
            // system parameters, the return URL and the prepared buttons. The false flag is passed
            // as given, just as in RunWorkflow.
            var editModel = DocumentHelper.GetDocumentCreateData(document, _authInfo, document.Metadata, false, sysParam, refUrl, formButtons);
            editModel.DocTypeView = docTypes.Where(x => x.DocType == document.DocType).Select(x => x.DocTypeView).FirstOrDefault();

            // Edit reuses the "Create" view, so both screens must keep the same model and ViewBag
            // keys.
            return View("Create", editModel);
        }

        [HttpPost]
        [OverrideAuthorization]
        [RedirectAuthorize(Roles = "SIFMNEMODOCS", Granules = "GR_DT,GR_B2B,GR_WR,GR_TO")]
        public async Task<ActionResult> Edit(DocumentCreateDataModel model, List<HttpPostedFileBase> uploadFiles)
        {
            // This stays null when entity validation fails before the update. The final
            // serialization then writes the JSON text "null" into ViewBag.AttachmentErrors.
            List<CreateAttachmentError> attachmentErrors = null;

            this.ValidateCreateInstance(model);

            if (ModelState.IsValid)
            {
                var paDocument = Mapper.Map<PaDocument>(model);
                // Unlike Create, files are optional here. Files is null unless at least one
                // non-null upload was posted.
                paDocument.Files = uploadFiles != null && uploadFiles.Any(a => a != null) ? uploadFiles.StreamToByteArrayFiles() : null;

                // The update returns the raw HTTP response, so the code inspects both the status
                // code and the body below.
                var result = await _pantheonApiDocumentClient.UpdateDocument(CurrentUser.PantheonWebApiToken, paDocument);

                // Validate only when no entity errors
                this.ValidateMetaData(model);

                // The body is read as a list of attachment errors whatever the status code, using
                // the System.Net.Http formatting extensions.
                attachmentErrors = await result.Content.ReadAsAsync<List<CreateAttachmentError>>();

                // Any attachment error skips both the redirect and the status-based messages. The
                // form is shown again with the errors serialized into ViewBag.
                if (attachmentErrors == null || attachmentErrors.Count==0)
                {
                    // A successful save with valid metadata leaves the form. A successful save
                    // with metadata errors matches neither branch and shows the form again with
                    // only those errors.
                    if (result.IsSuccessStatusCode && ModelState.IsValid)
                    {
                        // Handle ReceivedBill Moves
                        if (model.Redirect)
                        {
                            // The move link here is built from the AcKey mapped from the posted
                            // model, while Create uses the AcKey returned by the back end.
                            var moveLink = await _pantheonApiDocumentClient.AddMoveLink(CurrentUser.PantheonWebApiToken, paDocument.AcKey);

                            if (string.IsNullOrEmpty(moveLink))
                            {
                                return HttpNotFound();
                            }
                            return RedirectToAction("Edit", "ReceivedBills", new { model = moveLink });
                        }
                        else
                        {
                            return RedirectToAction("Edit", new { qId = model.Id });
                        }
                    }
                    else if (!result.IsSuccessStatusCode)
                    {
                        // A 403 gets the no-permission message. Every other failed status gets the
                        // generic save error.
                        if (result.StatusCode == HttpStatusCode.Forbidden)
                        {
                            ModelState.AddModelError(String.Empty, LanreVex_Data.Localizations.Localizer.Loc.SaveThisDocumentNoPermission);
                        }
                        else
                        {
                            ModelState.AddModelError(String.Empty, LanreVex_Data.Localizations.Localizer.Loc.ErrorSaving);
                        }
                    }
                }
            }
            else
            {
                this.ValidateMetaData(model);
            }
            // This is the failure path. Lists are rebuilt as in Create, and the document is then
            // fetched again.
            var countries = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var countriesDropdownModel = Mapper.Map<List<DropdownModel>>(countries);

            ViewBag.Prefixes = new SelectList(countriesDropdownModel.OrderBy(x => x.Id), "Id", "Name");           
            ViewBag.Countries = Mapper.Map<List<CountryDropdownViewModel>>(countries);
            ViewBag.SubjectContacts = SubjectContactHelper.GetSubjectContactOptions();
            ViewBag.CurrencyTypes = (await _pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken)).Select(s => new SelectListItem { Value = s.Currency, Text = s.Currency + " - " + s.Name });
            ViewBag.PaymentTypes = await _pantheonApiPaymentMethodClient.GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken);
            var docTypes = await _pantheonApiDocumentTypeClient.GetDocumentTypeAsync(CurrentUser.PantheonWebApiToken);
            ViewBag.DocumentTypes = Mapper.Map<List<DocTypeViewModel>>(docTypes);
            ViewBag.AttachmentErrors = JsonConvert.SerializeObject(attachmentErrors);
            // The document is fetched again so the attachment list shown reflects what the server
            // stores after this update. When the document or its file list is null, the posted
            // model.Files stays as it was.
            var document = await _pantheonApiDocumentClient.GetDocumentByQIdAsync(CurrentUser.PantheonWebApiToken, model.Id);
            if (document != null && document.Files != null)
            {
                model.Files = new List<FileData>();
                foreach (var file in document.Files)
                {
                    model.Files.Add(Mapper.Map<FileData>(file));
                }
            }
            return View("Create", model);
        }

        [HttpGet]
        public async Task<ActionResult> RunWorkflow(string id)
        {
            // This lookup uses the string id, not the numeric qId, and the workflow is then
            // started with the fetched document's own Id.
            var document = await _pantheonApiDocumentClient.GetDocumentByIdAsync(CurrentUser.PantheonWebApiToken, id);
            if (document == null)
            {
                return HttpNotFound();
            }
            else
            {
                var runWorkflowResult = await _pantheonApiDocumentClient.RunWorkflowAsync(CurrentUser.PantheonWebApiToken, document.Id);
                // Both a null result and a result without a task id count as failure. The user
                // stays on the document form with the generic save error. Success redirects to the
                // Task editor with the new task id.
                if (runWorkflowResult == null || !runWorkflowResult.TaskId.HasValue)
                {
                    ModelState.AddModelError(String.Empty, Localizer.Loc.ErrorSaving);

                    var countries = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
                    var countriesDropdownModel = Mapper.Map<List<DropdownModel>>(countries);

                    ViewBag.Prefixes = new SelectList(countriesDropdownModel.OrderBy(x => x.Id), "Id", "Name");
                    ViewBag.Countries = Mapper.Map<List<CountryDropdownViewModel>>(countries);
                    ViewBag.SubjectContacts = SubjectContactHelper.GetSubjectContactOptions();
                    ViewBag.CurrencyTypes = (await _pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken)).Select(s => new SelectListItem { Value = s.Currency, Text = s.Currency + " - " + s.Name });
                    ViewBag.PaymentTypes = await _pantheonApiPaymentMethodClient.GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken);
                    var docTypes = await _pantheonApiDocumentTypeClient.GetDocumentTypeAsync(CurrentUser.PantheonWebApiToken);
                    ViewBag.DocumentTypes = Mapper.Map<List<DocTypeViewModel>>(docTypes);

                    var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
                    var workflows = await _pantheonApiWorkflowDefinitionClient.GetFormWorkflows(CurrentUser.PantheonWebApiToken, new GetFormWorkflowsModel() { FormName = "MNDocuments%", FormName2 = "SELTATIX", WizardType = "W" });
                    // The buttons on this failure view are mapped without an OnClick handler,
                    // unlike those built in Edit GET.
                    return View("Create", DocumentHelper.GetDocumentCreateData(document, _authInfo, document.Metadata, false, sysParam, null, Mapper.Map<List<FormButton>>(workflows)));
                }

                return RedirectToAction("Edit", "Task", new { model = runWorkflowResult.TaskId });
            }
        }

        /// <summary>
        /// The attachment bytes come back as a Base64 string, so bytes 1, 2, 3 give "AQID". The
        /// result is null when the response or its byte array is missing.
        /// </summary>
        public async Task<string> GetThumbnailImage(AttachmentDownloadViewModel data)
        {
            var response = await _pantheonApiDocumentClient.GetAttachmentByteAsync(CurrentUser.PantheonWebApiToken, data);

            if (response != null && response.Byte != null)
            {
                return Convert.ToBase64String(response.Byte);
            }

            return null;
        }

        /// <summary>
        /// The MIME type is taken from the attachment name by ExtensionHelper. When the response is
        /// null the action returns null, which MVC turns into an empty result.
        /// </summary>
        public async Task<FileResult> DownloadImage(AttachmentDownloadViewModel attachment)
        {
            var response = await _pantheonApiDocumentClient.GetAttachmentByteAsync(CurrentUser.PantheonWebApiToken, attachment);

            if (response != null)
            {
                // The attachment name is passed as the download name, so the file is served as an
                // attachment under that name.
                return File(response.Byte, ExtensionHelper.GetMimeType(attachment.AttachmentName), attachment.AttachmentName);
            }

            return null;
        }

        public async Task<ActionResult> DisplayFile(AttachmentDownloadViewModel attachment)
        {
            var response = await _pantheonApiDocumentClient.GetAttachmentByteAsync(CurrentUser.PantheonWebApiToken, attachment);

            // A missing response or byte array gives null, which MVC serves as an empty response.
            if (response == null || response.Byte == null)
            {
                return null;
            }

            // The bytes are copied into a memory stream. FileStreamResult writes that stream and
            // disposes it afterwards.
            var ms = new System.IO.MemoryStream();

            ms.Write(response.Byte, 0, response.Byte.Length);
            // The position is rewound after writing. Otherwise the result would start reading at
            // the end and send an empty body.
            ms.Position = 0;


            // Unlike DownloadImage, the MIME type comes from System.Web.MimeMapping, keyed on the
            // file extension in the attachment name.
            var mimeType = System.Web.MimeMapping.GetMimeMapping(attachment.AttachmentName);
            
            // With Download set, the name becomes the download name and the browser saves the
            // file. With it unset, no name is given and the browser may show the file inline.
            return new FileStreamResult(ms, mimeType) { FileDownloadName = attachment.Download ? attachment.AttachmentName : null };
        }

        /// <summary>
        /// Like the other type-ahead actions that return Json without AllowGet, this one refuses
        /// GET requests in MVC and must be called by POST.
        /// </summary>
        public async Task<JsonResult> SearchClassifications(string search)
        {
            var classifications = await _pantheonApiClassificationClient.GetFilteredClassificationsAsync(CurrentUser.PantheonWebApiToken, search);
            var mappedClassifications = Mapper.Map<List<ClassificationTypeaheadViewModel>>(classifications);

            var localization = new
            {
                Description = LanreVex_Data.Localizations.Localizer.Loc.Description,
                Code = LanreVex_Data.Localizations.Localizer.Loc.Code,
                Id = LanreVex_Data.Localizations.Localizer.Loc.Id
            };
            // The column captions are attached only to the first item, so the payload holds them
            // once, not in every row. An empty result is returned unchanged.
            if (mappedClassifications != null && mappedClassifications.Any())
            {
                mappedClassifications.First().Localization = localization;
            }

            return Json(mappedClassifications);
        }

        /// <summary>
        /// This works the same as SearchClassifications, with the back end's lookup endpoint in
        /// place of the filtered search.
        /// </summary>
        public async Task<JsonResult> ClassificationLookup(string search)
        {
            var classifications = await _pantheonApiClassificationClient.ClassificationLookup(CurrentUser.PantheonWebApiToken, search);
            var mappedClassifications = Mapper.Map<List<ClassificationTypeaheadViewModel>>(classifications);

            var localization = new
            {
                Description = LanreVex_Data.Localizations.Localizer.Loc.Description,
                Code = LanreVex_Data.Localizations.Localizer.Loc.Code,
                Id = LanreVex_Data.Localizations.Localizer.Loc.Id
            };
            if (mappedClassifications != null && mappedClassifications.Any())
            {
                mappedClassifications.First().Localization = localization;
            }

            return Json(mappedClassifications);
        }

        public async Task<JsonResult> SearchPartners(string search)
        {
            var subjects = await _pantheonApiSubjectClient.GetSubjectsAsync(CurrentUser.PantheonWebApiToken, search);
            var mappedSubjects = Mapper.Map<List<SubjectTypeaheadViewModel>>(subjects);

            var localization = new
            {
                Company = LanreVex_Data.Localizations.Localizer.Loc.Company,
                Title = LanreVex_Data.Localizations.Localizer.Loc.Title,
                Address = LanreVex_Data.Localizations.Localizer.Loc.Address,
                Post = LanreVex_Data.Localizations.Localizer.Loc.Post,
                VatNumber = LanreVex_Data.Localizations.Localizer.Loc.VatNumber
            };

            // Unlike the classification actions, every subject carries the same caption object.
            // The projection is lazy and runs while the JSON is serialized.
            return Json(mappedSubjects.Select(s =>
            {
                s.Localization = localization;
                return s;
            }));
        }

        public async Task<JsonResult> SearchWorkers(string search)
        {
            // Workers come from the employee service, not from an API client, so no user token is
            // passed here.
            var subjects = await _employeesService.SearchWorkers(search);
            var mappedSubjects = Mapper.Map<List<WorkerTypeaheadViewModel>>(subjects);

            var localization = new
            {
                Worker = LanreVex_Data.Localizations.Localizer.Loc.Worker,
             };

            return Json(mappedSubjects.Select(s =>
            {
                s.Localization = localization;
                return s;
            }));
        }

        public async Task<JsonResult> SearchAllSubjects(string searchTerm = null)
        {
            var subjects = await _pantheonApiSubjectClient.GetSubjectsAsync(CurrentUser.PantheonWebApiToken, searchTerm);

            // Each subject becomes an id and name pair, with the name built as "Id | Name |
            // Address | ZipCode". Id 1001 named Alpha at Main 1, zip 1000, gives "1001 | Alpha |
            // Main 1 | 1000".
            var list = subjects.Select(x => new { id = x.Id, name = x.Id + " | " + x.Name + " | " + x.Address + " | " + x.ZipCode }).ToList();

            // AllowGet lets this lookup, and the other Find lookups below, be called with GET.
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> SearchDepartments(string search)
        {
            // The department records are returned as they come from the API. FindDepartments
            // flattens the same query into id and name pairs instead.
            var departments = await _pantheonApiDepartmentClient.GetFilteredDepartmentsAsync(CurrentUser.PantheonWebApiToken, search);

            return Json(departments);
        }

        public async Task<JsonResult> FindDepartments(string searchTerm)
        {
            var departments = await _pantheonApiDepartmentClient.GetFilteredDepartmentsAsync(CurrentUser.PantheonWebApiToken, searchTerm);

            // AcSubject is the id, and the name joins it with AcName2 and AcName3 using " | ".
            var list = departments.Select(x => new { id = x.AcSubject, name = x.AcSubject + " | " + x.AcName2 + " | " + x.AcName3 }).ToList();

            return Json(list, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> GetTasks(DocumentTaskGridFilterModel filterModel)
        {
            // This uses the same grid helper pattern as DocumentList, applied to the tasks of a
            // document and mapped to TaskGridItemData rows.
            var data = DataTablesHelper.SetFilteringData<DocumentTaskListRequest>(Mapper.Map<DocumentTaskListRequest>(filterModel), Request);
            var result = DataTablesHelper.GenerateDataTablesResponse<PaTask, TaskGridItemData>(await _pantheonApiTaskClient.GetDocumentTasksAsync(CurrentUser.PantheonWebApiToken, data), filterModel);
            return Json(result);
        }

        [HttpPost]
        public async Task<ActionResult> ConfirmDocuments(List<string> ids)
        {
            // The confirm call is awaited but its result is not read. The action always returns
            // its view with an empty grid filter model.
            await _pantheonApiDocumentClient.ConfirmDocuments(CurrentUser.PantheonWebApiToken, new DocumentsConfirmRequest() { Ids = ids });
            return View(new BaseGridFilterModel());
        }

        [HttpPost]
        public async Task<JsonResult> DeleteDocuments(List<int> ids, bool deleteParam = false)
        {
            // Without deleteParam, the documents are only flagged deleted, which needs the delete
            // right on SIFMNEMODOCS. With deleteParam, each document is removed one by one, which
            // needs the delete right on SIFMNEMODOCTRASH. The JSON reply lists the failures.
            if (!deleteParam)
            {
                if (_authInfo.CanDelete("SIFMNEMODOCS"))
                {
                    // One call flags the whole set. A false result is reported against every id,
                    // because the per-id outcome is not known.
                    var softDeleted = await _pantheonApiDocumentClient.DeleteParams(CurrentUser.PantheonWebApiToken, new DeleteDocumentsParam { Ids = ids, IsDeleted = true });
                    if (!softDeleted)
                    {
                        // Ids [5, 9] give ["5 - msg", "9 - msg"], where msg is the localized
                        // permission text.
                        return Json(ids.Select(i => i + " - " + Localizer.Loc.DeleteDocumentPermissionMissing).ToList());
                    }
                    return Json(new List<string>());
                }
            }
            else
            {
                if (_authInfo.CanDelete("SIFMNEMODOCTRASH"))
                {
                    var notDeletedList = new List<string>();
                    foreach (var id in ids)
                    {
                        // Ids are deleted one call at a time, so earlier deletions stay done when
                        // a later one fails.
                        var response = await _pantheonApiDocumentClient.DeleteDocument(CurrentUser.PantheonWebApiToken, id);

                        if (!response.IsDeleted)
                        {
                            var error = response.Error;
                            // Only the back end's "INVALID_PERMISSION" code is replaced by
                            // localized text. Other errors pass through, so id 12 with error "X"
                            // becomes "12 - X".
                            if (response.Error == "INVALID_PERMISSION")
                            {
                                error = Localizer.Loc.DeleteDocumentPermissionMissing;
                            }
                            notDeletedList.Add(id.ToString() + " - " + error);
                        }
                    }
                    return Json(notDeletedList);
                }
            }

            // This is reached when the user lacks the delete right for the chosen mode. The reply
            // is an empty list.
            return Json(new List<string>());
        }

        [HttpPost]
        public async Task<JsonResult> RestoreDocuments(List<int> ids)
        {
            // Restoring needs the update right on SIFMNEMODOCTRASH. A user without it gets false
            // and nothing is called.
            if (!_authInfo.CanUpdate("SIFMNEMODOCTRASH"))
            {
                return Json(false);
            }

            // The same flag call as the soft delete clears IsDeleted on all ids. The true reply
            // does not depend on the call's outcome.
            await _pantheonApiDocumentClient.DeleteParams(CurrentUser.PantheonWebApiToken, new DeleteDocumentsParam { Ids = ids, IsDeleted = false });
            return Json(true);
        }

        [HttpPost]
        public async Task<JsonResult> DeleteDocument(int id)
        {
            // A single delete works in two stages. A live document is moved to the trash, and
            // calling again on the trashed document removes it for good. Each stage checks its own
            // right.
            var doc = await _pantheonApiDocumentClient.GetDocumentByQIdAsync(CurrentUser.PantheonWebApiToken, id);

            if (doc == null)
            {
                return Json(new DeleteResponse() { IsDeleted = false, Error = "NOT_FOUND" }, JsonRequestBehavior.AllowGet);
            }

            // When the user lacks the trash-stage right, control falls past both blocks. The
            // second block cannot run for a live document, so the reply is "INVALID_PERMISSION".
            if (!doc.IsDeleted)
            {
                if (_authInfo.CanDelete("SIFMNEMODOCS"))
                {
                    var success = await _pantheonApiDocumentClient.DeleteParams(CurrentUser.PantheonWebApiToken, new DeleteDocumentsParam { Ids = new List<int> { id }, IsDeleted = true });
                    // A false flag result is reported as "INVALID_PERMISSION".
                    return Json(new DeleteResponse() { IsDeleted = success, Error = success ? null : "INVALID_PERMISSION" }, JsonRequestBehavior.AllowGet);
                }
            }
            if (doc.IsDeleted)
            {
                if (_authInfo.CanDelete("SIFMNEMODOCTRASH"))
                {
                    var response = await _pantheonApiDocumentClient.DeleteDocument(CurrentUser.PantheonWebApiToken, id);
                    // The back end's delete response is passed to the client unchanged.
                    return Json(response, JsonRequestBehavior.AllowGet);
                }
            }
            return Json(new DeleteResponse() { IsDeleted = false, Error = "INVALID_PERMISSION" }, JsonRequestBehavior.AllowGet);

        }

        public async Task<JsonResult> DocTypePicker(string filter)
        {
            var model = new Select2Model();
            var page = 1;
            // Every document type is returned as a single page. TotalItems equals the list count
            // and CurrentPage is always 1.
            var docTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetDocumentTypeAsync(CurrentUser.PantheonWebApiToken));

            model.Items = docTypes.Select(s => new SelectListItem
            {
                Text = s.Value,
                Value = s.Id.ToString()
            }).ToList();

            model.TotalItems = docTypes.Count;
            model.CurrentPage = page;

            return Json(model, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        [OverrideAuthorization]
        [RedirectAuthorize(Roles = "SIFMNEMODOCS", Granules = "GR_DT,GR_B2B,GR_WR,GR_TO")]
        public async Task<JsonResult> PAASPrintDocument(string docKey, string attachId)
        {
            // Both keys arrive as strings and are converted with Convert.ToInt32. A null string
            // gives 0, and non-numeric text throws FormatException.
            var r = await _pantheonApiDocumentClient.PAASPrintDocument(CurrentUser.PantheonWebApiToken, Convert.ToInt32(docKey), Convert.ToInt32(attachId));
            // An empty error means the print succeeded. Otherwise the back end's result object,
            // error included, is returned as JSON.
            if (string.IsNullOrEmpty(r.Error))
            {
                // The returned stream is read into bytes under the name "Document_" plus the key,
                // with the flag passed as false.
                var streamToByte = r.Stream.GetByteFromStream("Document_" + docKey, false);
                // The header names the file inline, so docKey "15" gives "Document_15.pdf".
                // Response is checked for null before the header is added.
                if (Response!=null) { 
                 Response.Headers.Add("Content-Disposition", "inline; filename=Document_" + docKey + ".pdf");
                 }
                // The PDF goes out as Base64 inside JSON together with its content type.
                // MaxJsonLength is raised to int.MaxValue because the serializer's default limit
                // would reject large files.
                return new JsonResult
                {
                    Data = new { Stream = Convert.ToBase64String(streamToByte), ContentType = r.ContentType },
                    ContentType = "application/json",
                    ContentEncoding = Encoding.UTF8,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet,
                    MaxJsonLength = int.MaxValue
                };
            }
            return Json(r, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        [OverrideAuthorization]
        [RedirectAuthorize(Roles = "SIFMNEMODOCS", Granules = "GR_DT,GR_B2B,GR_WR,GR_TO")]
        public async Task<JsonResult> GetAttachmentsForDocument(int qid)
        {
            // The attachment list for the numeric document id is passed through as JSON, and GET
            // is allowed.
            var res = await _pantheonApiDocumentClient.GetAttachmentsForDocumentAsync(CurrentUser.PantheonWebApiToken, qid);
            return Json(res, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> AddDocumentConnection(AddDocumentConnection doc)
        {
            // Adding and deleting a connection both take the same AddDocumentConnection shape.
            // Each returns the back end's result unchanged.
            var result = await _pantheonApiDocumentClient.AddDocumentConnections(CurrentUser.PantheonWebApiToken, doc);
            return Json(result);
        }

        [HttpPost]
        public async Task<JsonResult> DeleteDocumentConnection(AddDocumentConnection doc)
        {
            var result = await _pantheonApiDocumentClient.DeleteDocumentConnections(CurrentUser.PantheonWebApiToken, doc);
            return Json(result);
        }

        [HttpPost]
        public async Task<JsonResult> GetDocumentConnections(DocumentTaskGridFilterModel filterModel)
        {
            // Only DocumentId is read from the grid filter, so paging and sorting values are not
            // sent. The false flag is passed as given.
            var list = await _pantheonApiDocumentClient.GetDocumentConnections(CurrentUser.PantheonWebApiToken, filterModel.DocumentId, false);    

            return Json(list);
        }

        public async Task<JsonResult> GetAvailableDocumentLinks(string search)
        {
            var documents = await _pantheonApiDocumentClient.GetAvailableDocumentLinks(CurrentUser.PantheonWebApiToken, search);
            // Each item carries the same captions for key, subject code and subject name, set
            // lazily during serialization.
            var mappedDocuments = Mapper.Map<List<DocumentLinksTypeaheadViewModel>>(documents);

            var localization = new
            {
                Key = LanreVex_Data.Localizations.Localizer.Loc.Key,
                SubjectCode = LanreVex_Data.Localizations.Localizer.Loc.SubjectCode,
                SubjectName = LanreVex_Data.Localizations.Localizer.Loc.SubjectName
            };

            return Json(mappedDocuments.Select(s =>
            {
                s.Localization = localization;
                return s;
            }));
        }

        [HttpPost]
        public async Task<JsonResult> CreateDocumentAndAddConnection(CreateDocumentAndConnection data, List<HttpPostedFileBase> uploadFiles)
        {
            // Files are attached only when at least one upload was posted. Otherwise data.Files
            // keeps whatever the binder set.
            if (uploadFiles != null && uploadFiles.Count() > 0)
            {
                data.Files = uploadFiles.StreamToByteArrayFiles();
            }
            var result = await _pantheonApiDocumentClient.CreateDocumentAndAddConnection(CurrentUser.PantheonWebApiToken, data);
            return Json(result);
        }

        [HttpGet]
        public async Task<int> Next(NextPrevViewModel model)
        {
            // A null model gives -1. Otherwise the neighbouring id comes from the back end, and
            // MVC returns it to the client as plain text.
            if (model == null) { return -1; }

            var result = await _pantheonApiDocumentClient.GetNextId(CurrentUser.PantheonWebApiToken, model.Id, model.docType);

            return result;
        }

        [HttpGet]
        public async Task<int> Prev(NextPrevViewModel model)
        {
            if (model == null) { return -1; }

            // This mirrors Next, asking the back end for the previous id within the same document
            // type.
            var result = await _pantheonApiDocumentClient.GetPrevId(CurrentUser.PantheonWebApiToken, model.Id, model.docType);

            return result;
        }

        [HttpGet]
        public async Task<bool> DeleteAttachment(int docId, int attachId)
        {
            // The bool result is sent back as the text "True" or "False", because MVC wraps
            // non-ActionResult return values in content.
            var response = await _pantheonApiDocumentClient.DeleteAttachmentAsync(CurrentUser.PantheonWebApiToken, docId, attachId);

            return response;
        }

        [HttpGet]
        public async Task<JsonResult> CheckSentStatus(string identify)
        {
            // Each of these actions passes its arguments to one document-client call and returns
            // the result as JSON without changing it.
            var result = await _pantheonApiDocumentClient.CheckSentStatus(CurrentUser.PantheonWebApiToken, identify);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> RunWorkflowById(int id)
        {
            var result = await _pantheonApiDocumentClient.RunWorkflowById(CurrentUser.PantheonWebApiToken, id);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> RunDocumentWF(InvoiceWFRequest data)
        {
            var result = await _pantheonApiDocumentClient.RunDocumentWF(CurrentUser.PantheonWebApiToken, data);

            return Json(result);
        }

        [HttpPost]
        public async Task<JsonResult> RunWorkflowForDocument(int documentId, int workflowId)
        {
            // The document and workflow ids are passed straight through. Edit GET's buttons build
            // calls with the same pair.
            var result = await _pantheonApiDocumentClient.RunWorkflowForDocument(CurrentUser.PantheonWebApiToken, documentId, workflowId);

            return Json(result);
        }

        [HttpGet]
        public async Task<ActionResult> OpenFormByAcKey(string acKey)
        {
            // Only keys exactly 13 characters long are accepted. Anything else, including null or
            // empty, returns to the document list.
            if (string.IsNullOrEmpty(acKey) || acKey.Length != 13)
            {
                return RedirectToAction("Index", "Documents");
            }

            // The start and length of the document-type segment come from the current user. Their
            // sum must not pass 13, or Substring throws ArgumentOutOfRangeException.
            var docType = acKey.Substring(CurrentUser.DocKeyLenYear, CurrentUser.DocKeyLenDocType);

            // A shorter segment is padded on the right with '0' to four characters, so "12"
            // becomes "1200". Longer segments are left as they are.
            if (docType.Length < 4)
                docType = docType + new string('0', 4 - docType.Length);

            // An unknown type returns to the list. Each branch below tests a different SetOf and
            // Type pair, or a SetOf alone, so at most one can match and their order does not
            // matter.
            var docTypeCheck = await _pantheonApiDocumentTypeClient.GetDocumentTypeById(CurrentUser.PantheonWebApiToken, docType);

            if (docTypeCheck == null)
            {
                return RedirectToAction("Index", "Documents");
            }

            // Order Of Documents
            if (docTypeCheck.SetOf == "F" &&
                docTypeCheck.Type == "P")
            {
                // Within this pair, TypeOfDoc "A" goes to the advance-payment editor and every
                // other value goes to ReceivedBills. The key is passed as the "model" route value.
                if (docTypeCheck.TypeOfDoc == "A")
                {
                    return RedirectToAction("EditIssuedAdvancePayment", "AdvancePayment", new { model = acKey });
                }

                return RedirectToAction("Edit", "ReceivedBills", new { model = acKey });
            }

            if (docTypeCheck.SetOf == "F" && docTypeCheck.Type == "I")
            {
                // For the F/I pair, TypeOfDoc "A" likewise goes to the receiving advance-payment
                // editor. Everything else opens Wholesale.
                if (docTypeCheck.TypeOfDoc == "A")
                {
                    return RedirectToAction("EditReceivingAdvancePayment", "AdvancePayment", new { model = acKey });
                }

                return RedirectToAction("Edit", "Wholesale", new { model = acKey });
            }

            // Order Of Orders
            if (docTypeCheck.SetOf == "N" && docTypeCheck.Type == "P")
            {
                return RedirectToAction("EditBuyerOrder", "Order", new { model = acKey });
            }

            if (docTypeCheck.SetOf == "N" && docTypeCheck.Type == "I")
            {
                return RedirectToAction("EditSupplierOrder", "Order", new { model = acKey });
            }

            // Cash regs
            if (docTypeCheck.SetOf == "F" && docTypeCheck.Type == "M")
            {
                // CashRegister receives the key under the route name "acKey", not "model", and
                // TravelOrderAllData below does the same. Any renaming must follow each target
                // action's parameter.
                return RedirectToAction("Index", "CashRegister", new { acKey = acKey });
            }

            // Transfer
            if (docTypeCheck.SetOf == "F" && docTypeCheck.Type == "E")
            {
                return RedirectToAction("Edit", "Transfer", new { model = acKey });
            }

            // Inventory
            if (docTypeCheck.SetOf == "F" && docTypeCheck.Type == "N")
            {
                return RedirectToAction("Edit", "Inventory", new { model = acKey });
            }

            // Price Change
            if (docTypeCheck.SetOf == "F" && docTypeCheck.Type == "C")
            {
                return RedirectToAction("Edit", "PriceChange", new { model = acKey });
            }

            // Travel Order
            if (docTypeCheck.SetOf == "S")
            {
                return RedirectToAction("Edit", "TravelOrderAllData", new { acKey = acKey });
            }

            // Labor Exam: the document editor takes the document's qId, found by its key
            if (docTypeCheck.SetOf == "Y")
            {
                var document = await _pantheonApiDocumentClient.GetDocumentByIdAsync(CurrentUser.PantheonWebApiToken, acKey);
                if (document != null)
                {
                    return RedirectToAction("Edit", "Documents", new { qId = document.Id });
                }
            }

            // Known types that match no branch, and a set-Y key of no document, fall back to the
            // document list.
            return RedirectToAction("Index", "Documents");
        }

        [HttpGet]
        public async Task<JsonResult> DocumentFinderFilterData()
        {
            // This returns the same four filter lists as Index, in one JSON reply for a finder
            // dialog. The classifications come from GetClassificationsAsync, not the Auth variant
            // that Index uses.
            var classifications = await _pantheonApiClassificationClient.GetClassificationsAsync(CurrentUser.PantheonWebApiToken);
            var classificationsList = Mapper.Map<List<DropdownModel>>(classifications);

            var users = await _pantheonApiUserClient.GetSysUsers(CurrentUser.PantheonWebApiToken);
            var userList = Mapper.Map<List<UserDropdownViewModel>>(users);

            var docTypes = await _pantheonApiDocumentTypeClient.GetDocumentTypeAsync(CurrentUser.PantheonWebApiToken);
            var docTypeList = Mapper.Map<List<DocTypeViewModel>>(docTypes);

            var docStatuses = await _pantheonApiDocTypeStatusClient.GetForDMSAsync(CurrentUser.PantheonWebApiToken);
            var docStatusList = Mapper.Map<List<PaDocTypeStatus>>(docStatuses);

            var result = new
            {
                classificationsList = classificationsList,
                userList = userList,
                docTypeList = docTypeList,
                docStatusList = docStatusList,
                fromCode = string.Empty,
                toCode = string.Empty,
                dateFrom = DateTime.Now.Date.AddMonths(-1),
                dateTo = DateTime.Now.Date.AddDays(1)
            };

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> MetaDataSetterLookup(string setterType, string search)
        {
            // The setter type and search text are passed through, and the matching documents are
            // returned as they come.
            var paDocuments = await _pantheonApiDocumentClient.MetaDataSetterLookup(CurrentUser.PantheonWebApiToken, setterType, search);

            return Json(paDocuments, JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> FindCostDrvs(string searchTerm)
        {
            var response = await _pantheonApiCostDrvClient.Lookup(CurrentUser.PantheonWebApiToken, searchTerm);
            // Each cost driver becomes an id and name pair, with the name built as "CostDrv | Name
            // | Classif | Status".
            var list = response.Select(x => new { id = x.CostDrv, name = x.CostDrv + " | " + x.Name + " | " + x.Classif + " | " + x.Status}).ToList();

            return Json(list, JsonRequestBehavior.AllowGet);
        }
    }
}
