/*
 * Builds the case documents page by loading users, document statuses, document types, templates
 * and default classification into ViewBag, then fills the case list and returns the view with a
 * grid filter model. All API calls use the current user's token.
 */
using AutoMapper;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Models.Typeahead;
using LanreVex.BackOffice.Services;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    public partial class CasesController : SeltatixController
    {
        public async Task<ActionResult> CasesIndex2(string caseNumber)
        {
            ViewBag.Users = Mapper.Map<List<UserDropdownViewModel>>(await _pantheonApiUserClient.GetSysUsers(CurrentUser.PantheonWebApiToken));
            ViewBag.DocumentStatuses = Mapper.Map<List<PaDocTypeStatus>>(await _pantheonApiDocTypeStatusClient.GetForDMSAsync(CurrentUser.PantheonWebApiToken));
            ViewBag.DocumentTypes = Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetDocumentTypeAsync(CurrentUser.PantheonWebApiToken));

            var themisTemplates = await _pantheonApiCaseDocumentsClient.GetDocumentTemplatesAsync(CurrentUser.PantheonWebApiToken);
            // Each template document's Files are merged into one list; a null template response
            // leaves Templates null.
            ViewBag.Templates = themisTemplates?.Documents.SelectMany(x => x.Files).ToList();

            var defaults = await _pantheonApiSettingsClient.GetDefaults(CurrentUser.PantheonWebApiToken);
            // Reading .Value requires the defaults to carry a classification id.
            ViewBag.DefaultClassificationId = defaults.AnDefClassificationQid.Value;
            ViewBag.DefaultClassificationName = defaults.ClassifDesc;

            // Without a case number every case is listed; otherwise the list holds just the
            // requested case.
            if (caseNumber == null)
                ViewBag.Cases = await _pantheonApiCasesClient.GetCasesListAsync(CurrentUser.PantheonWebApiToken);
            else
                ViewBag.Cases = new List<PaCostDrv> { await _casesService.GetCaseAsync(caseNumber) };

            // The `?.` below leaves CaseNumberView null when no case is returned.
            var paCostDrv = await _casesService.GetCaseAsync(caseNumber);

            var model = new DocumentsGridFilterModel
            {
                CaseNumber = caseNumber,
                CaseNumberView = paCostDrv?.CostDrvView
            };

            // Moves the upper bound one day later, so a DateTo of the 10th becomes the 11th.
            model.DateTo = model.DateTo.Value.AddDays(1);

            return View(model);
        }
    }
}
