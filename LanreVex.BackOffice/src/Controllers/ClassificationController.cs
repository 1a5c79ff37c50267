/*
 * Serves an MVC back office for classification records, and only users in the "SIFPROG" role can
 * reach it. Most actions pass the current user's Pantheon Web API token to the classification
 * client and return the result as JSON. The grid listing turns the posted column filter into a
 * paged request and shapes the result for DataTables. Importing takes two calls: a GET that loads
 * candidate records and a POST that turns localized labels into single-letter codes before sending
 * them. Dropdown values come from the classification service instead.
 */
using Newtonsoft.Json;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.BackOffice.Controllers
{
    [RedirectAuthorize(Roles = "SIFPROG")]
    public class ClassificationController : Controller
    {
        private readonly IPantheonApiClassificationClient _pantheonApiClassificationClient;
        private readonly IClassificationService _classificationService;
        private readonly IPantheonApiUserClient _pantheonApiUserClient;
        private readonly IPantheonApiStorageClient _pantheonApiStorageClient;
        private readonly IPantheonApiWorkflowDefinitionClient _workflowDefinitionClient;

        public ClassificationController(
            IPantheonApiClassificationClient pantheonApiClassificationClient,
            IClassificationService classificationService,
            IPantheonApiUserClient pantheonApiUserClient,
            IPantheonApiStorageClient pantheonApiStorageClient, 
            IPantheonApiWorkflowDefinitionClient workflowDefinitionClient)
        {
            _pantheonApiClassificationClient = pantheonApiClassificationClient;
            _classificationService = classificationService;
            _pantheonApiUserClient = pantheonApiUserClient;
            _pantheonApiStorageClient = pantheonApiStorageClient;
            _workflowDefinitionClient = workflowDefinitionClient;
        }

        [HttpPost]
        public async Task<JsonResult> ClassificationsList(GridColumnFilterModel filterModel)
        {
            // The grid filter is mapped to a PagedRequest first, and the helper then fills in
            // filtering data read from the raw Request.
            var currentFilter = Mapper.Map<PagedRequest>(filterModel);
            var filter = DataTablesHelper.SetFilteringData(currentFilter, Request);

            var pagedResult = await _pantheonApiClassificationClient.GetListAsync(CurrentUser.PantheonWebApiToken, filter);
            // The response is built from the paged API result and the original filter model, so
            // the grid receives rows as ClassificationGridViewModel.
            var response = DataTablesHelper.GenerateDataTablesResponse<Classification, ClassificationGridViewModel>(pagedResult, filterModel);

            return Json(response, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        public async Task<ActionResult> GetImportClassifications(int inputType, string localization, string group, string desc, string code)
        {
            // The numeric inputType is sent as a string in Type, and localization is sent as Loc.
            var fromClassifications = await _pantheonApiClassificationClient.GetImportClassifications(CurrentUser.PantheonWebApiToken, new ClassificationImportRequest { Code = code, Desc = desc, Group = group, Type = inputType.ToString(), Loc = localization });
            var toReturn = Mapper.Map<ClassificationImportViewModel>(fromClassifications);
            return Json(toReturn, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> ImportClassifications(ClassificationImportRequestViewModel data)
        {
            var requestMapped = Mapper.Map<ClassificationImportRequest>(data);
            // If the mapping yields null or has no CodebookItems, the loop is skipped and the
            // request is still sent to the API unchanged.
            if (requestMapped != null && requestMapped.CodebookItems != null)
            {
                for (int i = 0; i < requestMapped.CodebookItems.Count; i++)
                {
                    // Each label is compared exactly with the current localized text.
                    // Loc.OtherMaterial gives "O", Loc.ArchiveMaterial gives "A", and any other
                    // value, including null, gives "T".
                    requestMapped.CodebookItems[i].AcDocKind = requestMapped.CodebookItems[i].DocKindText == Loc.OtherMaterial ? "O" : (requestMapped.CodebookItems[i].DocKindText == Loc.ArchiveMaterial ? "A" : "T");
                    // In the same way, Loc.Year gives "Y", Loc.Month gives "M", and any other
                    // value falls back to "D".
                    requestMapped.CodebookItems[i].AcValidType = requestMapped.CodebookItems[i].ValidTypeText == Loc.Year ? "Y" : (requestMapped.CodebookItems[i].ValidTypeText == Loc.Month ? "M" : "D");
                }
            }
            var result = await _pantheonApiClassificationClient.ImportClassifications(CurrentUser.PantheonWebApiToken, requestMapped);
            return Json(result, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        public async Task<string> ClassificationDropDownValues(string searchTerm = "")
        {
            var toReturn = await _classificationService.ClassificationDropdownValues(searchTerm);
            // The action returns a string serialized with Json.NET instead of a JsonResult. An
            // omitted searchTerm arrives as an empty string.
            return JsonConvert.SerializeObject(toReturn);
        }

        [HttpGet]
        public async Task<ActionResult> GetClassificationData(string type)
        {
            var dbData = await _pantheonApiClassificationClient.GetClassificationByTypeAsync(CurrentUser.PantheonWebApiToken, type);
            return Json(dbData, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> UpdateClassification(Classification data)
        {
            // The posted Classification is sent as it is, with no mapping, and the API's updated
            // record is returned.
            var updatedData = await _pantheonApiClassificationClient.Update(CurrentUser.PantheonWebApiToken, data);
            return Json(updatedData, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<ActionResult> CreateClassification(Classification data)
        {
            var createdData = await _pantheonApiClassificationClient.Create(CurrentUser.PantheonWebApiToken, data);
            return Json(createdData, JsonRequestBehavior.DenyGet);
        }
    }
}
