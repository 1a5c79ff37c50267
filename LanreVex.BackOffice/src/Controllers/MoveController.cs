/*
 * Forwards back-office requests about moves, which are documents identified by an AcKey, to the
 * Pantheon API clients and returns the results mostly as JSON. Each action passes
 * CurrentUser.PantheonWebApiToken to the client it calls; the controller keeps no state between
 * requests beyond its injected clients. Index builds the grid page: it chooses document types and
 * a report tree form from formName, fills ViewBag lookups, picks a default last print, and enables
 * MER and SEF sending when workflow definitions exist for the user's localization.
 * PAASPrintByAcKeyAndType returns a printed PDF as base64, and when a signature is sent and a user
 * setting allows it, it also stores that print as a document connected to the move. The typeahead
 * actions map their results to view models and attach localized column labels to the first item
 * only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Models.Typeahead;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data;
using LanreVex_Data.Localizations;
using SELTATIX.Contracts.Enums;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// RedirectAuthorize limits every action to the listed roles, except PAASPrintByAcKeyAndType,
    /// which drops these filters through OverrideAuthorization and only requires an authenticated
    /// user.
    /// </summary>
    [RedirectAuthorize(Roles = "PROMETIZDPOS,PROMETIZD,PROMET")]
    public class MoveController : SeltatixController
    {
        /// <summary>
        /// The clients are assigned once in the constructor and only read afterwards; no token is
        /// stored here, since each call takes it from CurrentUser.
        /// </summary>
        private readonly IPantheonApiTheMoveClient _pantheonApiTheMoveClient;
        private readonly IPantheonApiTheMoveItemClient _pantheonApiTheMoveItemClient;
        private readonly IPantheonApiDocumentTypeClient _pantheonApiDocumentTypeClient;
        private readonly IPantheonApiTPaReportsClient _pantheonApiTPaReportsClient;
        private readonly IPantheonApiDocTypeStatusClient _pantheonApiDocTypeStatusClient;
        private readonly IPantheonApiDeliveryTypeClient _pantheonApiDeliveryTypeClient;
        private readonly IPantheonApiUserClient _pantheonApiUserClient;
        private readonly IPantheonApiPaymentMethodClient _pantheonApiPaymentMethodClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        /// <summary>
        /// Used only by GetMultiplePdfs to combine several PDF byte arrays into one.
        /// </summary>
        private readonly ITravelOrdersReportService _travelOrdersReportService;
        private readonly IPantheonApiWorkflowDefinitionClient _pantheonApiWorkflowDefinitionClient;
        private readonly IPantheonApiDocumentClient _pantheonApiDocumentClient;
        private readonly IPantheonApiMoveTipFiscalizationClient _pantheonApiMoveTipFiscalizationClient;
        private readonly IPantheonApiMovePrStClient _pantheonApiMovePrStClient;

        /// <summary>
        /// authInfo goes to the base controller; Index later reads it back as _authInfo when
        /// formatting the report tree.
        /// </summary>
        public MoveController(IAuthInfo authInfo, IPantheonApiTheMoveClient pantheonApiTheMoveClient, IPantheonApiTheMoveItemClient pantheonApiTheMoveItemClient, IPantheonApiDocumentTypeClient pantheonApiDocumentTypeClient, IPantheonApiTPaReportsClient pantheonApiTPaReportsClient, IPantheonApiDocTypeStatusClient pantheonApiDocTypeStatusClient, IPantheonApiDeliveryTypeClient pantheonApiDeliveryTypeClient, IPantheonApiUserClient pantheonApiUserClient, IPantheonApiPaymentMethodClient pantheonApiPaymentMethodClient, IPantheonApiSubjectClient pantheonApiSubjectClient, ITravelOrdersReportService travelOrdersReportService, IPantheonApiWorkflowDefinitionClient pantheonApiWorkflowDefinitionClient, IPantheonApiDocumentClient pantheonApiDocumentClient, IPantheonApiMoveTipFiscalizationClient pantheonApiMoveTipFiscalizationClient, IPantheonApiMovePrStClient pantheonApiMovePrStClient) : base(authInfo)
        {
            _pantheonApiTheMoveClient = pantheonApiTheMoveClient;
            _pantheonApiTheMoveItemClient = pantheonApiTheMoveItemClient;
            _pantheonApiDocumentTypeClient = pantheonApiDocumentTypeClient;
            _pantheonApiTPaReportsClient = pantheonApiTPaReportsClient;
            _pantheonApiDocTypeStatusClient = pantheonApiDocTypeStatusClient;
            _pantheonApiDeliveryTypeClient = pantheonApiDeliveryTypeClient;
            _pantheonApiUserClient = pantheonApiUserClient;
            _pantheonApiPaymentMethodClient = pantheonApiPaymentMethodClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _travelOrdersReportService = travelOrdersReportService;
            _pantheonApiWorkflowDefinitionClient = pantheonApiWorkflowDefinitionClient;
            _pantheonApiDocumentClient = pantheonApiDocumentClient;
            _pantheonApiMoveTipFiscalizationClient = pantheonApiMoveTipFiscalizationClient;
            _pantheonApiMovePrStClient = pantheonApiMovePrStClient;
        }

        [HttpGet]
        public async Task<JsonResult> GetByAcKey(string id)
        {
            // id is the move's AcKey; AllowGet is needed because MVC refuses JSON on GET requests
            // otherwise.
            var moveData = await _pantheonApiTheMoveClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id);
            return Json(moveData, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> PartialCancelInvoice(PartialCancelInvoice data)
        {
            // AutoMapper converts the posted view model into the InvoiceCancelData contract that
            // the client expects.
            var response = await _pantheonApiTheMoveClient.CancelInvoiceAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<InvoiceCancelData>(data));
            return Json(response, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        [OverrideAuthorization]
        [Authorize]
        public async Task<JsonResult> PAASPrintByAcKeyAndType(string acKey, string type, bool fiscalize, bool preview = false, string checksum = null, string dialogResponse = null, string signature = null)
        {
            // signatureBytes stays null when no signature is posted, and that null is what the
            // client receives.
            byte[] signatureBytes = null;
            if (!string.IsNullOrEmpty(signature))
            {
                // The signature arrives base64-encoded; Convert.FromBase64String throws
                // FormatException on text that is not valid base64.
                signatureBytes = Convert.FromBase64String(signature);
            }

            // checksum and dialogResponse are passed through unchanged.
            var response = await _pantheonApiTheMoveClient.PAASPrintByAcKeyAndTypeAsync(CurrentUser.PantheonWebApiToken, acKey, type, fiscalize, checksum, dialogResponse, signatureBytes);

            // A print counts as successful only when Error is empty and a stream came back; in any
            // other case the whole response, including Error, is returned as JSON at the end.
            if (string.IsNullOrEmpty(response.Error) && response.Stream != null)
            {
                // The download name is built from type and acKey, the same parts used for the
                // Content-Disposition header below.
                var pdfBytes = PdfHelper.GetByteFromStream(response.Stream, "Invoice" + type + "_" + acKey, preview);

                // Response can be null when the controller runs without an HTTP context, so the
                // header is only added when one exists.
                if (Response != null)
                {
                    // For type "A" and acKey "K1" the header names the file InvoiceA_K1.pdf and
                    // asks for inline display.
                    Response.Headers.Add("Content-Disposition", $"inline; filename=Invoice{type}_{acKey}.pdf");
                }

                if (!string.IsNullOrEmpty(signature))
                {
                    // Saving to DMS needs both a signature and the user setting
                    // SaveSignedReportToDMS; the setting is read as a string and only the exact
                    // value "1" enables it.
                    var shouldSave = await _pantheonApiUserClient.GetSettingsForUser(CurrentUser.PantheonWebApiToken, "Program", "SaveSignedReportToDMS", string.Empty);

                    if (shouldSave == "1")
                    {
                        // The move is loaded to get its DMS document type, document type and
                        // receiver for the new document.
                        var move = await _pantheonApiTheMoveClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, acKey);

                        // Nothing is stored when the move is missing or has no DocTypeDMS, and the
                        // PDF is still returned.
                        if (move != null && !string.IsNullOrEmpty(move.DocTypeDMS))
                        {
                            var report = await _pantheonApiTPaReportsClient.GetReport(CurrentUser.PantheonWebApiToken, type);
                            // A missing report leaves the name empty, so the title and file name
                            // start with the separator instead of a name.
                            var reportName = report?.Name ?? string.Empty;
                            // An empty classification setting becomes 0 below; any other value
                            // goes to Convert.ToInt32, which throws on non-numeric text.
                            var classificId = await _pantheonApiUserClient.GetSettingsForUser(CurrentUser.PantheonWebApiToken, "Program", "SaveSignedReportClassifId", string.Empty);

                            // This call is awaited before the PDF is returned, so an exception
                            // here reaches the caller instead of the PDF. The stored file is
                            // response.Stream, not the pdfBytes produced above.
                            await _pantheonApiDocumentClient.CreateDocumentAndAddConnection(CurrentUser.PantheonWebApiToken, new CreateDocumentAndConnection
                            {
                                AcKey = acKey,
                                DocType = move.DocType,
                                Subject = move.ReceiverId,
                                ClassificationId = Convert.ToInt32(!string.IsNullOrEmpty(classificId) ? classificId : "0"),
                                Title = type + " - " + reportName + " " + InvoiceHelper.FormatAcKey(acKey) + " (" + acKey + ")",
                                Files = new List<PaFile>
                                {
                                    new PaFile
                                    {
                                        // For report name "R" the file is named R_ followed by the
                                        // formatted AcKey and .pdf.
                                        Name = reportName + "_" + InvoiceHelper.FormatAcKey(acKey) + ".pdf",
                                        ByteArray = response.Stream
                                    }
                                }
                            });
                        }
                    }
                }

                // MaxJsonLength is raised to int.MaxValue because the base64 text of a PDF can
                // exceed the serializer's default length limit.
                return new JsonResult { Data = Convert.ToBase64String(pdfBytes), JsonRequestBehavior = JsonRequestBehavior.AllowGet, MaxJsonLength = int.MaxValue };
            }

            return Json(response, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<string> Next(NextPrevViewModel model)
        {
            // A missing model yields an empty string; both navigation actions return a plain
            // string rather than JSON.
            if (model == null) return string.Empty;

            // Finding the next key is left to the API, using the current Id and document type.
            return await _pantheonApiTheMoveClient.GetNextAcKey(CurrentUser.PantheonWebApiToken, model.Id, model.docType);
        }

        [HttpGet]
        public async Task<string> Prev(NextPrevViewModel model)
        {
            if (model == null) return string.Empty;

            return await _pantheonApiTheMoveClient.GetPrevAcKey(CurrentUser.PantheonWebApiToken, model.Id, model.docType);
        }

        [HttpGet]
        public async Task<JsonResult> InvoiceCheckForCashExpenditureOrTransfer(string acKey, string type)
        {
            // Passes acKey and type straight through; the API returns the check result.
            var result = await _pantheonApiTheMoveClient.InvoiceCheckForCashExpenditureOrTransfer(CurrentUser.PantheonWebApiToken, acKey, type);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> GetAvailableMoveConnections(GetAvailableMoveConnections model)
        {
            // Results are mapped to typeahead view models before the labels are attached.
            var results = Mapper.Map<List<InvoiceTypeaheadViewModel>>(await _pantheonApiTheMoveClient.GetAvailableMoveConnectionsAsync(CurrentUser.PantheonWebApiToken, model));

            // The labels are built per request so they follow the current UI culture of Localizer.
            var localizer = new
            {
                Key = Localizer.Loc.Key,
                Date = Localizer.Loc.Date,
                FirstPerson = Localizer.Loc.FirstPerson,
                ThirdParty = Localizer.Loc.ThirdParty,
                ToPay = Localizer.Loc.ToPay,
                Recipient = Localizer.Loc.Recipient,
                Issuer = Localizer.Loc.Issuer
            };

            // An empty or null result list is returned as it is, without labels; otherwise only
            // the first item carries them, and the client reads them from there.
            if (results != null && results.Any())
            {
                results.First().Localization = localizer;
            }

            return Json(results, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetInvoiceAdvancePaymentCancelByAcKey(string acKey)
        {
            // Reads the advance payment cancellation linked to acKey; no mapping is applied.
            var connections = await _pantheonApiTheMoveClient.GetInvoiceAdvancePaymentCancelByAcKeyAsync(CurrentUser.PantheonWebApiToken, acKey);
            return Json(connections, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetInvoiceAdvancePaymentConnections(string acKey)
        {
            // Returns the advance payment connections of acKey as the API delivers them.
            var connections = await _pantheonApiTheMoveClient.GetInvoiceAdvancePaymentConnectionsAsync(CurrentUser.PantheonWebApiToken, acKey);
            return Json(connections, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> RemoveInvoiceAdvancePaymentConnections(string acKey)
        {
            // This removal runs on a GET request, which AllowGet makes possible.
            var connections = await _pantheonApiTheMoveClient.RemoveInvoiceAdvancePaymentConnectionsAsync(CurrentUser.PantheonWebApiToken, acKey);
            return Json(connections, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> GetFiltered(string search)
        {
            // Same flow as GetAvailableMoveConnections, but the candidates come from a free-text
            // search.
            var results = Mapper.Map<List<InvoiceTypeaheadViewModel>>(await _pantheonApiTheMoveClient.GetFilteredAsync(CurrentUser.PantheonWebApiToken, search));

            var localizer = new
            {
                Key = Localizer.Loc.Key,
                Date = Localizer.Loc.Date,
                FirstPerson = Localizer.Loc.FirstPerson,
                ThirdParty = Localizer.Loc.ThirdParty,
                ToPay = Localizer.Loc.ToPay,
                Recipient = Localizer.Loc.Recipient,
                Issuer = Localizer.Loc.Issuer
            };

            if (results != null && results.Any())
            {
                results.First().Localization = localizer;
            }

            return Json(results, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<JsonResult> DocumentsLinkWiz(MoveDocumentLinkWiz model)
        {
            // Link wizard step; the returned connections are mapped to ConnectionViewModel.
            var results = Mapper.Map<List<ConnectionViewModel>>(await _pantheonApiTheMoveClient.DocumentsLinkWizAsync(CurrentUser.PantheonWebApiToken, model));
            return Json(results, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<JsonResult> DocumentsLinkHeaderWiz(MoveDocumentLinkHeaderWiz model)
        {
            // The header step returns the API result unmapped, while the create variant below maps
            // its list like DocumentsLinkWiz.
            var result = await _pantheonApiTheMoveClient.DocumentsLinkHeaderWizAsync(CurrentUser.PantheonWebApiToken, model);
            return Json(result, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<JsonResult> DocumentsLinkHeaderWizCreate(MoveDocumentLinkHeaderWiz model)
        {
            var results = Mapper.Map<List<ConnectionViewModel>>(await _pantheonApiTheMoveClient.DocumentsLinkHeaderWizCreateAsync(CurrentUser.PantheonWebApiToken, model));
            return Json(results, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        public async Task<JsonResult> InvoiceErrorCorrective(string acKey)
        {
            // Returns the API result for acKey unchanged.
            var results = await _pantheonApiTheMoveClient.InvoiceErrorCorrectiveAsync(CurrentUser.PantheonWebApiToken, acKey);
            return Json(results, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> CreatePositiveAndStornoDocCG(InvoiceCreateNewAndCancelData model)
        {
            // Posts the model straight to the API and returns its result.
            var results = await _pantheonApiTheMoveClient.CreatePositiveAndStornoDocCGAsync(CurrentUser.PantheonWebApiToken, model);
            return Json(results, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetLpfrFiscalizationData(string acKey)
        {
            // Returns the LPFR fiscalization data for acKey without mapping.
            var results = await _pantheonApiTheMoveClient.GetLpfrFiscalizationData(CurrentUser.PantheonWebApiToken, acKey);
            return Json(results, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> LPFRUpdateInvoice(LPFRUpdateInvoiceModel data)
        {
            // An empty Json payload is rejected before any API call, using the same message as an
            // API failure.
            if (string.IsNullOrEmpty(data.Json))
            {
                return Json(new { Succeeded = false, Message = Localizer.Loc.FiscalizationError })
;            }
            // The client returns a bool; false and an empty payload both produce Succeeded false
            // with FiscalizationError.
            var result = await _pantheonApiTheMoveClient.LPFRUpdateInvoice(CurrentUser.PantheonWebApiToken, data);

            if (!result)
            {
                return Json(new { Succeeded = false, Message = Localizer.Loc.FiscalizationError });
            }

            // Only a successful update reaches this line, so Succeeded is always true here.
            return Json(new { Succeeded = result }, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// The page help id is passed as it stands to SiteHelp.
        /// </summary>
        [SiteHelp(HelpId = "1000002170")]
        public async Task<ActionResult> Index(string formName, string docType)
        {
            // An unrecognized formName leaves this empty and sets no ViewBag.DocumentTypes; the
            // report tree is then requested with an empty form name.
            var reportTreeFormName = string.Empty;

            #region DocType

            if (formName == "PrometIzd")
            {
                // Each formName selects both the report tree form and the set of document types
                // for the filter.
                reportTreeFormName = "TPrometIzdDobDok";

                // The flag is passed through to GetWholesaleDocTypes as shown.
                ViewBag.DocumentTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetWholesaleDocTypes(CurrentUser.PantheonWebApiToken, true));
            }
            else if (formName == "PrometDaniAvansi")
            {
                reportTreeFormName = "TPrometAvans";

                // Document types come from the receiving advance payment set.
                ViewBag.DocumentTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetReceivingAdvancePaymentDocumentTypes(CurrentUser.PantheonWebApiToken));
            }
            else if (formName == "PrometPre")
            {
                reportTreeFormName = "TPrometPreDob";

                // The three true flags are passed through to GetReceivedBillsDocTypes as shown.
                ViewBag.DocumentTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetReceivedBillsDocTypes(CurrentUser.PantheonWebApiToken, true, true, true));
            }

            #endregion

            // Document statuses are requested with the code "3000".
            ViewBag.DocumentStatuses = Mapper.Map<List<PaDocTypeStatus>>(await _pantheonApiDocTypeStatusClient.GetAsync(CurrentUser.PantheonWebApiToken, "3000"));
            ViewBag.DeliveryTypes = Mapper.Map<List<DropdownModel>>(await _pantheonApiDeliveryTypeClient.GetAsync(CurrentUser.PantheonWebApiToken));
            // A null filter is passed to GetSysUsers and the users are mapped for a dropdown.
            ViewBag.Users = Mapper.Map<List<UserDropdownViewModel>>(await _pantheonApiUserClient.GetSysUsers(CurrentUser.PantheonWebApiToken, null));
            // Payment methods are stored as returned, without mapping.
            ViewBag.PaymentTypes = await _pantheonApiPaymentMethodClient.GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken, null, false);
            // Warehouses are fetched with false and an empty string, then mapped to dropdown
            // entries.
            ViewBag.Warehouses = Mapper.Map<List<DropdownModel>>(await _pantheonApiSubjectClient.GetWarehouses(CurrentUser.PantheonWebApiToken, false, ""));

            // The last report the user printed from this form is looked up under the key
            // PrometIzpis_fVrsta.
            var lastPrint = await _pantheonApiTPaReportsClient.GetLastReportPrintForUserAsync(CurrentUser.PantheonWebApiToken, "PrometIzpis_fVrsta");

            var model = new WholesaleGridFilterModel { FormName = formName };
            // docType is set only when given, so an empty value keeps the model's default.
            if (!string.IsNullOrEmpty(docType))
            {
                model.DocType = docType;
            }
            // The user's last print wins; only when there is none does a default depend on
            // DatabaseLocalization.
            if (!string.IsNullOrEmpty(lastPrint))
            {
                model.LastPrint = lastPrint;
            }
            else
            {
                // Code SI gets "2S7" and every other value gets "23B". The workflow switch below
                // reads Localization, a different property.
                switch (CurrentUser.DatabaseLocalization)
                {
                    case Localization.Code.SI:
                        model.LastPrint = "2S7";
                        break;
                    default:
                        model.LastPrint = "23B";
                        break;
                }
            }


            // Both start null, so a localization not listed below enables neither; RS looks up
            // only MER, so SEF stays disabled there.
            PaWorkflowDefinition wfMER = null, wfSEF = null;
            switch (CurrentUser.Localization)
            {
                case Localization.Code.SI:
                    wfMER = await _pantheonApiWorkflowDefinitionClient.GetByIdentifier(CurrentUser.PantheonWebApiToken, "7038E970-30B5-4525-9F8A-58C92B52196A");
                    wfSEF = await _pantheonApiWorkflowDefinitionClient.GetByIdentifier(CurrentUser.PantheonWebApiToken, "6F644F5E-6FD0-447A-8FD5-A12AA79DDADE");
                    break;

                case Localization.Code.HR:
                    wfMER = await _pantheonApiWorkflowDefinitionClient.GetByIdentifier(CurrentUser.PantheonWebApiToken, "B0560959-8356-4A17-9ADD-83556B804C63");
                    wfSEF = await _pantheonApiWorkflowDefinitionClient.GetByIdentifier(CurrentUser.PantheonWebApiToken, "C510B0A9-E29C-49C4-AAC5-C1566DEED1A2");
                    break;

                case Localization.Code.RS:
                    wfMER = await _pantheonApiWorkflowDefinitionClient.GetByIdentifier(CurrentUser.PantheonWebApiToken, "69F83FA7-0D75-48BB-82ED-BC5CA3063768");
                    break;
            }
            // Each send flag only records whether its workflow definition was found.
            if (wfMER != null)
            {
                model.CanSendMER = true;
            }
            if (wfSEF != null)
            {
                model.CanSendSEF = true;
            }

            // The report tree is loaded with the form name chosen at the top.
            var reportTree = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, reportTreeFormName);

            // A null or empty tree leaves model.ReportTree unset.
            if (reportTree != null && reportTree.Count > 0)
            {
                // FormatReportTree receives _authInfo along with the tree.
                model.ReportTree = reportTree.FormatReportTree(_authInfo);
            }

            return View(model);
        }

        [HttpPost]
        public async Task<JsonResult> GetByDocType(string docType, string search)
        {
            // Searches moves of one document type; the labels below have no Recipient or Issuer,
            // unlike the other typeahead actions.
            var results = Mapper.Map<List<InvoiceTypeaheadViewModel>>(await _pantheonApiTheMoveClient.GetFilteredMovesForDocType(CurrentUser.PantheonWebApiToken, docType, search));

            var localizer = new
            {
                Key = Localizer.Loc.Key,
                Date = Localizer.Loc.Date,
                FirstPerson = Localizer.Loc.FirstPerson,
                ThirdParty = Localizer.Loc.ThirdParty,
                ToPay = Localizer.Loc.ToPay
            };

            if (results != null && results.Any())
            {
                results.First().Localization = localizer;
            }

            return Json(results, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<ActionResult> GetAcKeysForPrint(PrintMultipleRequest model)
        {
            // Passes the print request through and returns the keys the API selects.
            var response = await _pantheonApiTheMoveClient.GetAcKeysForPrint(CurrentUser.PantheonWebApiToken, model);
            return Json(response, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<ActionResult> SendToDocumentation(PrintMultipleRequest model)
        {
            // Sends the same kind of request to documentation and returns the API response.
            var response = await _pantheonApiTheMoveClient.SendToDocumentation(CurrentUser.PantheonWebApiToken, model);
            return Json(response, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public ActionResult GetMultiplePdfs(List<string> pdfContent)
        {
            // Each posted string is a base64 PDF; they are decoded in order, and invalid base64
            // throws.
            var bytes = new List<byte[]>();
            foreach (var pdf in pdfContent)
            {
                bytes.Add(Convert.FromBase64String(pdf));
            }
            // The decoded PDFs go to the service in posted order, and the combined bytes are
            // returned as base64 without a length limit.
            var resultBytes = _travelOrdersReportService.GetMultiBytes(bytes);
            return new JsonResult { Data = Convert.ToBase64String(resultBytes), JsonRequestBehavior = JsonRequestBehavior.DenyGet, MaxJsonLength = int.MaxValue };
        }

        [HttpGet]
        public async Task<ActionResult> CheckLastInvoice(string docType)
        {
            // Looks up the last inserted unfiscalized invoice for docType.
            var response = await _pantheonApiTheMoveClient.GetLastInsertedUnfiscalizedInvoice(CurrentUser.PantheonWebApiToken, docType);
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> SaveNote(SaveNoteModel model)
        {
            // Posts the note model and returns the API response as it is.
            var response = await _pantheonApiTheMoveClient.SaveNote(CurrentUser.PantheonWebApiToken, model);

            return Json(response, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        public async Task<ActionResult> DuplicateInvoice(string acKey)
        {
            var moveItems = await _pantheonApiTheMoveItemClient.GetByAcKeyAsync(CurrentUser.PantheonWebApiToken, new GetIdentItemsByAcKey { AcKey = acKey });

            // Only service items may be duplicated: types S, S pass, but S plus any other type
            // fails. A null list fails, while an empty list passes because Any returns false.
            if (moveItems == null || moveItems.Any(a => a.SetOfItemType != "S"))
            {
                return Json(new
                {
                    Succeeded = false,
                    Message = Localizer.Loc.OnlyDocumentsContainingServicesCanBeDuplicated
                }, JsonRequestBehavior.AllowGet);
            }

            // The duplicate is made only after the item check has passed.
            var response = await _pantheonApiTheMoveClient.DuplicateInvoice(CurrentUser.PantheonWebApiToken, acKey);

            return Json(response, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> MoveChaPriceClass(RecalculateMoveItemsPrices data)
        {
            // Price class changes are passed to the API with the recalculation data.
            var response = await _pantheonApiTheMoveClient.MoveChaPriceClass(CurrentUser.PantheonWebApiToken, data);

            return Json(response, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        public async Task<ActionResult> GetCEInvoiceData(int qid)
        {
            // The CE invoice data of qid is mapped to CEInvoiceDataViewModel before it is
            // returned.
            var response = Mapper.Map<CEInvoiceDataViewModel>(await _pantheonApiTheMoveClient.GetCEInvoiceData(CurrentUser.PantheonWebApiToken, qid));

            return Json(response, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> SetCEInvoiceData(CEInvoiceData model)
        {
            // Saves the CE invoice data and returns the API response.
            var response = await _pantheonApiTheMoveClient.SetCEInvoiceData(CurrentUser.PantheonWebApiToken, model);

            return Json(response, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<JsonResult> TestClosedVATPeriod(DateTimeRequestModel model)
        {
            // Checks the posted date against closed VAT periods through the API.
            var response = await _pantheonApiTheMoveClient.TestClosedVATPeriod(CurrentUser.PantheonWebApiToken, model);

            return Json(response, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetMoveTipFiscalization(int moveQid)
        {
            // Tip fiscalization entries are read, added, updated and removed through their own
            // client, keyed by move qid or entry id.
            var response = await _pantheonApiMoveTipFiscalizationClient.GetMoveTipFiscalization(CurrentUser.PantheonWebApiToken, moveQid);
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> AddMoveTipFiscalization(MoveTipFiscalization model)
        {
            var id = await _pantheonApiMoveTipFiscalizationClient.AddMoveTipFiscalization(CurrentUser.PantheonWebApiToken, model);
            return Json(id, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<JsonResult> UpdateMoveTipFiscalization(MoveTipFiscalization model)
        {
            var res = await _pantheonApiMoveTipFiscalizationClient.UpdateMoveTipFiscalization(CurrentUser.PantheonWebApiToken, model);
            return Json(res, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        public async Task<JsonResult> RemoveMoveTipFiscalization(int id)
        {
            // Removal runs on a GET request, as AllowGet permits.
            var deleteResponse = await _pantheonApiMoveTipFiscalizationClient.RemoveMoveTipFiscalization(CurrentUser.PantheonWebApiToken, id);
            return Json(deleteResponse, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<ActionResult> FiscalizeInvoice(string ackey, bool isTip)
        {
            // The last argument is passed as null.
            var response = await _pantheonApiTheMoveClient.FiscalizeInvoice(CurrentUser.PantheonWebApiToken, ackey, isTip, null);

            // Success is set to true whatever the response holds, so only IgnoreError and Errors
            // carry the outcome.
            return Json(new {
                Success = true,
                IgnoreError = response.IgnoreError,
                Errors = response.Errors
            }, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> MoveChangeVATIn(string acKey)
        {
            // Returns the VAT change result for acKey unchanged.
            var results = await _pantheonApiTheMoveClient.MoveChangeVATIn(CurrentUser.PantheonWebApiToken, acKey);
            return Json(results, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> GetPartList(GetByAcKeyIdentAndAnNo model)
        {
            // Part-list rows go through the MovePrSt client; update, create and remove all take
            // the same UpdateMoveItemPrSt model.
            var results = await _pantheonApiMovePrStClient.GetAsync(CurrentUser.PantheonWebApiToken, model);
            return Json(results, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<JsonResult> UpdatePartListMove(UpdateMoveItemPrSt model)
        {
            var results = await _pantheonApiMovePrStClient.UpdateAsync(CurrentUser.PantheonWebApiToken, model);
            return Json(results, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<JsonResult> CreatePartListMove(UpdateMoveItemPrSt model)
        {
            var results = await _pantheonApiMovePrStClient.CreateAsync(CurrentUser.PantheonWebApiToken, model);
            return Json(results, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<JsonResult> RemovePartListMove(UpdateMoveItemPrSt model)
        {
            var results = await _pantheonApiMovePrStClient.RemoveAsync(CurrentUser.PantheonWebApiToken, model);
            return Json(results, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<JsonResult> AddingMassGather(CopyIdentsRequest model)
        {
            // A null result is returned as JSON null; otherwise InvoiceData is mapped to
            // BasicInvoiceViewModel and Idents is passed as it is.
            var results = await _pantheonApiTheMoveClient.AddingMassGather(CurrentUser.PantheonWebApiToken, model);
            return Json(results != null ? new
            {
                InvoiceData = Mapper.Map<List<BasicInvoiceViewModel>>(results.InvoiceData),
                results.Idents
            } : null, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<JsonResult> CreateSummarySumItems(CreateSummarySumRequest model)
        {
            // Creates summary items from the posted request and returns the API result.
            var results = await _pantheonApiTheMoveClient.CreateSummarySumItems(CurrentUser.PantheonWebApiToken, model);
            return Json(results, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<JsonResult> GetAcKeysByDoc1or2(GetBySubjectAndDoc model)
        {
            var results = await _pantheonApiTheMoveClient.GetByDoc1orDoc2(CurrentUser.PantheonWebApiToken, model);
            // Only AcKeyView values are returned: moves with views "K1" and "K2" give ["K1","K2"],
            // while a null or empty result gives null instead of an empty list.
            return Json(results != null && results.Count > 0 ? results.Select(s => s.AcKeyView).ToList() : null, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        public async Task<JsonResult> ChangePaymentMethodOnFiscInvoice(string acKey, string payMethod)
        {
            // The payment method change runs on GET and returns the API response unchanged.
            var response = await _pantheonApiTheMoveClient.ChangePaymentMethodOnFiscInvoice(CurrentUser.PantheonWebApiToken, acKey, payMethod);

            return Json(response, JsonRequestBehavior.AllowGet);
        }
    }
}
