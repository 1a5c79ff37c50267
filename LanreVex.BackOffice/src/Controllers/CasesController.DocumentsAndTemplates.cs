/*
 * Handles editing, deleting and uploading of case documents and templates in the back office by
 * forwarding each request to the Pantheon API clients with the current user's token. The edit GET
 * loads a document by qId and fills ViewBag lookup data before rendering the shared CreateDocument
 * view. The edit POST validates, maps the form to a PaDocument and sends the update; when anything
 * fails it refills the same ViewBag data and reattaches the stored files before rendering the form
 * again. Deletion has two stages: a document not yet flagged is only flagged as deleted, and
 * removing a flagged document needs the trash delete right.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using AutoMapper;
using Cyrillic.Convert;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    public partial class CasesController : SeltatixController
    {
        /// <summary>
        /// Returns 404 when the API finds no document for qId; otherwise the document is shown in
        /// the CreateDocument view, with false passed to GetDocumentCreateData.
        /// </summary>
        [HttpGet]
        public async Task<ActionResult> EditDocument(int qId)
        {
            var document = await _pantheonApiCaseDocumentsClient.GetDocumentByQIdAsync(CurrentUser.PantheonWebApiToken, qId);
            if (document == null)
            {
                return HttpNotFound();
            }

            // One country response feeds two ViewBag entries: a SelectList sorted by Id for phone
            // prefixes, and the full country view model list.
            var countriesResponse = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var countriesData = Mapper.Map<List<DropdownModel>>(countriesResponse);
            ViewBag.Prefixes = new SelectList(countriesData.OrderBy(x => x.Id), "Id", "Name");

            ViewBag.Countries = Mapper.Map<List<CountryDropdownViewModel>>(countriesResponse);

            ViewBag.SubjectContacts = SubjectContactHelper.GetSubjectContactOptions();

            // Each currency option uses the code as its value and "code - name" as its text, for
            // example "EUR - Euro".
            ViewBag.CurrencyTypes = (await _pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken)).Select(s => new SelectListItem { Value = s.Currency, Text = s.Currency + " - " + s.Name });

            ViewBag.PaymentTypes = await _pantheonApiPaymentMethodClient.GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken, null, false);

            ViewBag.DocumentTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetDocumentTypeAsync(CurrentUser.PantheonWebApiToken));

            // System parameters and the document's own Metadata are both passed in to build the
            // view model.
            var sysParams = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            return View("CreateDocument", document.GetDocumentCreateData(_authInfo, document.Metadata, false, sysParams));
        }

        [HttpPost]
        public async Task<ActionResult> EditDocument(DocumentCreateDataModel model, List<HttpPostedFileBase> uploadFiles)
        {
            // ValidateCreateInstance records its errors in ModelState, and the API update is only
            // attempted when ModelState is still valid afterwards.
            this.ValidateCreateInstance(model);
            if (ModelState.IsValid)
            {
                var paDocument = Mapper.Map<PaDocument>(model);
                // Files are sent only when at least one posted entry is non-null, so a form whose
                // file inputs were left empty posts a list of nulls and ends up with Files set to
                // null.
                paDocument.Files = uploadFiles == null || !uploadFiles.Any(a => a != null) ? null : ImageHelper.StreamToByteArrayFiles(uploadFiles);

                var response = await _pantheonApiCaseDocumentsClient.UpdateDocument(CurrentUser.PantheonWebApiToken, paDocument);
                // Metadata is validated after the update call, so a metadata error can follow an
                // update that was already sent; the form is then shown again instead of
                // redirecting.
                this.ValidateMetaData(model);

                // Success redirects to the GET edit action. A successful response that has
                // metadata errors falls through to the form without adding another message.
                if (response.IsSuccessStatusCode && ModelState.IsValid)
                {
                    return RedirectToAction("EditDocument", new { qId = model.Id });
                }
                else if (!response.IsSuccessStatusCode)
                {
                    // A 403 response gets a permission-specific message, and every other failing
                    // status gets the generic save error.
                    if (response.StatusCode == HttpStatusCode.Forbidden)
                    {
                        ModelState.AddModelError(string.Empty, Localizer.Loc.SaveThisDocumentNoPermission);
                    }
                    else
                    {
                        ModelState.AddModelError(string.Empty, Localizer.Loc.ErrorSaving);
                    }
                }
            }
            else
            {
                // Metadata is still checked on invalid input so that all of its errors are shown
                // together with the others.
                this.ValidateMetaData(model);
            }

            // ViewBag only lives for one request, so the dropdown data from the GET action is
            // rebuilt here for the form to render again.
            var countriesResponse = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
            var countriesData = Mapper.Map<List<DropdownModel>>(countriesResponse);
            ViewBag.Prefixes = new SelectList(countriesData.OrderBy(x => x.Id), "Id", "Name");

            ViewBag.Countries = Mapper.Map<List<CountryDropdownViewModel>>(countriesResponse);

            ViewBag.SubjectContacts = SubjectContactHelper.GetSubjectContactOptions();

            ViewBag.CurrencyTypes = (await _pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken)).Select(s => new SelectListItem { Value = s.Currency, Text = s.Currency + " - " + s.Name });

            ViewBag.PaymentTypes = await _pantheonApiPaymentMethodClient.GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken, null, false);

            ViewBag.DocumentTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetDocumentTypeAsync(CurrentUser.PantheonWebApiToken));

            // The posted model does not carry the stored attachments, so they are reloaded by
            // model.Id and mapped into model.Files; when the document or its Files is null,
            // model.Files is left as posted.
            var existingDocument = await _pantheonApiCaseDocumentsClient.GetDocumentByQIdAsync(CurrentUser.PantheonWebApiToken, model.Id);
            if (existingDocument != null && existingDocument.Files != null)
            {
                model.Files = new List<Contracts.DataContracts.FileData>();
                foreach (PaFile file in existingDocument.Files)
                {
                    model.Files.Add(Mapper.Map<Contracts.DataContracts.FileData>(file));
                }
            }
            return View("CreateDocument", model);
        }

        /// <summary>
        /// Gives NOT_FOUND for an unknown id. A document not yet flagged is only marked IsDeleted
        /// through DeleteParams, and a false result from that call is reported as
        /// INVALID_PERMISSION. An already flagged document is passed to DeleteDocument only if the
        /// user can delete "SIFMNEMODOCTRASH", and the API's response is returned unchanged.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> DeleteDocument(int id)
        {
            var doc = await _pantheonApiCaseDocumentsClient.GetDocumentByQIdAsync(CurrentUser.PantheonWebApiToken, id);
            if (doc == null)
            {
                return Json(new DeleteResponse { IsDeleted = false, Error = "NOT_FOUND" }, JsonRequestBehavior.AllowGet);
            }

            if (!doc.IsDeleted)
            {
                var deleteParam = await _pantheonApiCaseDocumentsClient.DeleteParams(CurrentUser.PantheonWebApiToken, new DeleteDocumentsParam { Ids = new List<int> { id }, IsDeleted = true });
                return Json(new DeleteResponse { IsDeleted = deleteParam, Error = deleteParam ? null : "INVALID_PERMISSION" }, JsonRequestBehavior.AllowGet);
            }

            if (_authInfo.CanDelete("SIFMNEMODOCTRASH"))
            {
                var response = await _pantheonApiCaseDocumentsClient.DeleteDocument(CurrentUser.PantheonWebApiToken, id);
                return Json(response, JsonRequestBehavior.AllowGet);
            }

            return Json(new DeleteResponse { IsDeleted = false, Error = "INVALID_PERMISSION" }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns one "id - message" string per document that failed, so an empty list means none
        /// failed. Without deleteParam, all ids are flagged in a single DeleteParams call whose
        /// single bool marks every id as failed when it is false.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> DeleteDocuments(List<int> ids, bool deleteParam = false)
        {
            if (!deleteParam)
            {
                var softDeleted = await _pantheonApiCaseDocumentsClient.DeleteParams(CurrentUser.PantheonWebApiToken, new DeleteDocumentsParam { Ids = ids, IsDeleted = true });
                if (!softDeleted)
                {
                    return Json(ids.Select(i => i + " - " + Localizer.Loc.DeleteDocumentPermissionMissing).ToList(), JsonRequestBehavior.DenyGet);
                }
                return Json(new List<string>(), JsonRequestBehavior.DenyGet);
            }

            if (_authInfo.CanDelete("SIFMNEMODOCTRASH"))
            {
                var notDeletedList = new List<string>();
                // Each id is deleted on its own call. For example, ids [5, 9] where only 9 fails
                // with INVALID_PERMISSION give ["9 - " plus the localized permission message]; any
                // other error text is passed through as the API returned it.
                foreach (var id in ids)
                {
                    var resp = await _pantheonApiCaseDocumentsClient.DeleteDocument(CurrentUser.PantheonWebApiToken, id);
                    if (!resp.IsDeleted)
                    {
                        var errorMessage = resp.Error;
                        if (resp.Error == "INVALID_PERMISSION")
                        {
                            errorMessage = Localizer.Loc.DeleteDocumentPermissionMissing;
                        }

                        notDeletedList.Add(id + " - " + errorMessage);
                    }
                }

                return Json(notDeletedList, JsonRequestBehavior.DenyGet);
            }

            return Json(new List<string>(), JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Creates a new document of DocType "DMS0" with an empty subject, the current local time
        /// and every posted file, under the given classification, then redirects to Templates
        /// whatever CreateDocument returns.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> UploadTemplate(int classificationId, List<HttpPostedFileBase> uploadFiles)
        {
            var paDocument = new PaDocument
            {
                ClassificationId = classificationId,
                DocType = "DMS0",
                Subject = string.Empty,
                Date = DateTime.Now,
                Files = ImageHelper.StreamToByteArrayFiles(uploadFiles)
            };
            await _pantheonApiDocumentClient.CreateDocument(CurrentUser.PantheonWebApiToken, paDocument);
            return RedirectToAction("Templates", "Cases");
        }

        /// <summary>
        /// Replaces the single attachment identified by DocumentKey and AttachmentId with the
        /// uploaded bytes and file name, sending Base64Content as empty. uploadFile is dereferenced
        /// directly, so it must be present.
        /// </summary>
        public async Task<ActionResult> UpdateTemplate(UpdateTemplateRequest request, HttpPostedFileBase uploadFile)
        {
            var paFile = new UpdateFileRequest
            {
                DocumentKey = request.DocumentKey,
                AttachmentId = request.AttachmentId,
                FileBytes = uploadFile.ToByteArray(),
                FileName = uploadFile.FileName,
                Base64Content = string.Empty
            };
            await _pantheonApiFileClient.UpdateFileAsync(CurrentUser.PantheonWebApiToken, paFile);
            return RedirectToAction("Templates", "Cases");
        }

        /// <summary>
        /// CaseNumberView stays null when GetCaseAsync returns no case; CaseNumber is still set
        /// from the request.
        /// </summary>
        public async Task<ActionResult> FinancialReview(string caseNumber)
        {
            var costDrv = await _casesService.GetCaseAsync(caseNumber);

            var model = new CasesGridFilterModel
            {
                CaseNumber = caseNumber,
                CaseNumberView = costDrv?.CostDrvView
            };

            return View(model);
        }
    }
}
