/*
 * Serves the back-office pages and JSON endpoints for fixed-asset inventory documents, and passes
 * nearly all persistence and processing to IInventoryFixedAssetsService. The create and edit pages
 * share CreateViewModel, which loads system parameters, document types and users from the Pantheon
 * API clients with the current user's token. Committee members travel between page and server as a
 * three-element list, which is unpacked by index into Clerk1, Clerk2 and Clerk3. The remaining
 * POST and GET actions wrap service calls and return their results as JSON, and Export returns a
 * multipart file body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using Newtonsoft.Json;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// Applies to every action in the controller; Index, Create (GET) and Edit (GET) also run
    /// CanAccessInventoryFixedAssets and render the NoPermissions view when it fails.
    /// </summary>
    [RedirectAuthorize(Granules = "GR_IOS")]
    public class InventoryFixedAssetsController : SeltatixController
    {
        /// <summary>
        /// The Pantheon clients take CurrentUser.PantheonWebApiToken on each call, and the service
        /// handles the inventory documents themselves.
        /// </summary>
        private readonly IPantheonApiDocumentTypeClient _pantheonApiDocumentTypeClient;
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly IInventoryFixedAssetsService _inventoryFixedAssetsService;
        private readonly IPantheonApiUserClient _pantheonApiUserClient;

        public InventoryFixedAssetsController(
            IAuthInfo authInfo,
            IPantheonApiDocumentTypeClient pantheonApiDocumentTypeClient,
            IPantheonApiSysParamClient pantheonApiSysParamClient,
            IInventoryFixedAssetsService inventoryFixedAssetsService,
            IPantheonApiUserClient pantheonApiUserClient
        ) : base(authInfo)
        {
            _pantheonApiDocumentTypeClient = pantheonApiDocumentTypeClient;
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _inventoryFixedAssetsService = inventoryFixedAssetsService;
            _pantheonApiUserClient = pantheonApiUserClient;
        }

        /// <summary>
        /// Builds the list page: default grid filter, the document types the user can pick, and the
        /// period choices for the grid.
        /// </summary>
        public async Task<ActionResult> Index()
        {
            if (!_authInfo.CanAccessInventoryFixedAssets())
            {
                return View("~/Views/Account/NoPermissions.cshtml");
            }

            var vm = new InventoryFixedAssetsViewModel();

            // CustomDate is preselected, so the grid opens on a date-range filter instead of a
            // fixed period.
            vm.GridFilterData = new InventoryFixedAssetsGridFilterModel
            {
                ItemsDisplayType = InvoiceFilterType.CustomDate
            };

            var docTypes = await _pantheonApiDocumentTypeClient.GetInventoryFixedAssetsDocTypes(CurrentUser.PantheonWebApiToken);
            vm.DocumentTypes = Mapper.Map<List<DocTypeViewModel>>(docTypes);

            // These four entries are the only period options the page offers, each labelled with
            // its localized text.
            vm.ItemsDisplayFilterTypes = new List<KeyValuePair<InvoiceFilterType, string>>
            {
                new KeyValuePair<InvoiceFilterType, string>(InvoiceFilterType.LastTen, Loc.LastTen),
                new KeyValuePair<InvoiceFilterType, string>(InvoiceFilterType.LastMonth, Loc.LastMonth),
                new KeyValuePair<InvoiceFilterType, string>(InvoiceFilterType.LastQuarter, Loc.LastQuarter),
                new KeyValuePair<InvoiceFilterType, string>(InvoiceFilterType.CustomDate, Loc.CustomDate),
            };

            return View(vm);
        }

        /// <summary>
        /// A null or empty selectedDocType lets CreateViewModel fall back to the first document
        /// type returned by the API.
        /// </summary>
        public async Task<ActionResult> Create(string selectedDocType = null)
        {
            if (!_authInfo.CanAccessInventoryFixedAssets())
            {
                return View("~/Views/Account/NoPermissions.cshtml");
            }

            var viewModel = await CreateViewModel(selectedDocType);
            return View(viewModel);
        }

        [HttpGet]
        public async Task<ActionResult> Edit(string id)
        {
            if (!_authInfo.CanAccessInventoryFixedAssets())
            {
                return View("~/Views/Account/NoPermissions.cshtml");
            }

            // The document is looked up by its AcKey string; a null result ends the request with
            // 404.
            var model = await _inventoryFixedAssetsService.GetByAcKey(id);
            if (model == null)
            {
                return HttpNotFound();
            }

            // Repacks the stored document into the same create model the new-document form uses,
            // so one Create view serves both. Clerk1, Clerk2 and Clerk3 go into CommitteeMembers
            // in that order, matching the indices the POST actions read back.
            var viewModel = await CreateViewModel(null, new InventoryFixedAssetsCreateModel
            {
                QId = model.QId,
                AcKey = model.AcKey,
                Date = model.Date,
                CommitteeMembers = new List<int> { model.Clerk1, model.Clerk2, model.Clerk3 },
                Type = model.Type,
                Status = model.Status,
                DocType = model.DocType
            });
            return View("Create", viewModel);
        }

        /// <summary>
        /// CommitteeMembers must hold at least three entries, because indices 0 to 2 are read
        /// directly and a shorter list throws. No Qid, AcKey or Items are sent, so a new document
        /// starts with no items.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> Create(InventoryFixedAssetsCreateModel data)
        {
            var model = await _inventoryFixedAssetsService.Create(new InventoryFixedAssetsUpdateModel
            {
                DocType = data.DocType,
                Date = data.Date,
                Type = data.Type,
                Status = data.Status,
                Clerk1 = data.CommitteeMembers[0],
                Clerk2 = data.CommitteeMembers[1],
                Clerk3 = data.CommitteeMembers[2]
            });
            // Copies the key assigned by the service onto the posted model, so the echoed data
            // lets the page keep working with the saved document.
            data.AcKey = model.AcKey;

            return Json(new
            {
                success = true,
                data
            });
        }

        /// <summary>
        /// Items come from ItemsJsonString. When it is null, Update receives null Items; otherwise
        /// the string is deserialized into item models, and malformed JSON throws before Update is
        /// called.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> Edit(InventoryFixedAssetsCreateModel data)
        {
            await _inventoryFixedAssetsService.Update(new InventoryFixedAssetsUpdateModel
            {
                Qid = data.QId,
                AcKey = data.AcKey,
                DocType = data.DocType,
                Date = data.Date,
                Type = data.Type,
                Status = data.Status,
                Clerk1 = data.CommitteeMembers[0],
                Clerk2 = data.CommitteeMembers[1],
                Clerk3 = data.CommitteeMembers[2],
                Items = data.ItemsJsonString == null
                    ? null
                    : JsonConvert.DeserializeObject<List<InventoryFixedAssetsItemModel>>(data.ItemsJsonString)
            });

            return Json(new
            {
                success = true,
                data
            });
        }

        [HttpPost]
        public async Task<ActionResult> Remove(InventoryFixedAssetsDeleteRequest req)
        {
            var response = await _inventoryFixedAssetsService.Delete(req);
            // Success requires both ShowError false and an empty or null Response. For example,
            // ShowError false with Response "x" still reports false.
            return Json(new { success = !response.ShowError && string.IsNullOrEmpty(response.Response) }, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<ActionResult> Confirm(int qid)
        {
            // The reply is always success true once Confirm completes; a failure surfaces only as
            // an exception from the service.
            await _inventoryFixedAssetsService.Confirm(qid);
            return Json(new { success = true }, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        public async Task<ActionResult> Status(int qid)
        {
            var status = await _inventoryFixedAssetsService.Status(qid);
            // The only action here that explicitly allows GET for its JSON, so the page can poll a
            // document's status by qid.
            return Json(new { status }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> Export(InventoryFixedAssetsExportRequest req)
        {
            var response = await _inventoryFixedAssetsService.Export(req);

            // The i-th export string is named names[i]. Only two names exist, so an ExportContent
            // with a third string would throw ArgumentOutOfRangeException at names[2].
            List<string> names = new List<string> { "Lokacije.TXT", "Sredstva.TXT" };
            var multipartContent = new MultipartContent();
            for (int i = 0; i < response.ExportContent.Count; i++)
            {
                // Each export string is encoded as UTF-8 and becomes its own text/plain attachment
                // part.
                var fileContent = new ByteArrayContent(Encoding.UTF8.GetBytes(response.ExportContent[i]));
                fileContent.Headers.ContentType = new MediaTypeHeaderValue("text/plain");
                fileContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment")
                {
                    FileName = names[i]
                };
                multipartContent.Add(fileContent);
            }

            // Serializes the whole multipart body, including the generated boundary and part
            // headers, into one byte array that is returned with the multipart/mixed content type.
            var result = multipartContent.ReadAsByteArrayAsync().Result;
            return new FileContentResult(result, "multipart/mixed");
        }

        [HttpPost]
        public async Task<ActionResult> BasicImport(InventoryFixedAssetsBasicImportDto req)
        {
            // All three uploaded files are turned into byte arrays by HttpPostedFileHelper.ToByte,
            // and the service response is returned unchanged as JSON.
            var response = await _inventoryFixedAssetsService.BasicImport(new InventoryFixedAssetsBasicImportRequest
            {
                Qid = req.Qid,
                CheckEmptyIFA = req.CheckEmptyIFA,
                AddMissingRecords = req.AddMissingRecords,
                NewLocations = HttpPostedFileHelper.ToByte(req.NewLocations),
                NewAssets = HttpPostedFileHelper.ToByte(req.NewAssets),
                Assets = HttpPostedFileHelper.ToByte(req.Assets),
            });
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> AdvancedImport(InventoryFixedAssetsAdvancedImportDto req)
        {
            // Same flow as BasicImport, but only the new-locations and new-assets files are sent;
            // there is no Assets file.
            var response = await _inventoryFixedAssetsService.AdvancedImport(new InventoryFixedAssetsAdvancedImportRequest
            {
                Qid = req.Qid,
                CheckEmptyIFA = req.CheckEmptyIFA,
                AddMissingRecords = req.AddMissingRecords,
                NewLocations = HttpPostedFileHelper.ToByte(req.NewLocations),
                NewAssets = HttpPostedFileHelper.ToByte(req.NewAssets),
            });
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> Fill(int qid)
        {
            // The service's result is returned as the success flag, so the page sees the
            // operation's own outcome.
            var response = await _inventoryFixedAssetsService.Fill(qid);
            return Json(new { success = response }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> MoveToRegister(InventoryFixedAssetsMoveToRegisterRequest req)
        {
            var response = await _inventoryFixedAssetsService.MoveToRegister(req);
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// deptCostDrv is false when the request does not post it, and is passed straight to the
        /// service.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> FillFAFromInventory(int qid, bool deptCostDrv = false)
        {
            var response = await _inventoryFixedAssetsService.FillFAFromInventory(qid, deptCostDrv);
            return Json(new { success = response }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<ActionResult> DeleteInventory(int qid)
        {
            var response = await _inventoryFixedAssetsService.DeleteInventory(qid);
            return Json(new { success = response }, JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> GetRecords(InventoryFixedAssetsGridFilterModel filter)
        {
            var response = new PagedResult<InventoryFixedAssetsGridData>();
            // The filter goes to the service for paging. Each row's Id is the document's Qid, and
            // a null Date yields a null InventoryDate, not an empty string.
            var data = await _inventoryFixedAssetsService.GetPagedList(filter);
            // Items holds a deferred Select, so the mapping to grid rows runs whenever that
            // sequence is enumerated.
            response.Items = data.Items.Select(x =>
            {
                return new InventoryFixedAssetsGridData
                {
                    Id = x.Qid,
                    AcKey = x.AcKey,
                    AcKeyView = x.AcKeyView,
                    InventoryDate = x.Date?.ToString(Loc.DateFormat),
                    InventoryType = x.Type,
                    Status = x.Status
                };
            });
            // DataTablesHelper builds the reply from the mapped rows and the same filter.
            return Json(DataTablesHelper.GenerateDataTablesResponse(response, filter), JsonRequestBehavior.DenyGet);
        }

        public async Task<JsonResult> GetInventoryFixedAssetsItemsList(string id)
        {
            // Returns the item records of the document identified by the id string, as the service
            // supplies them.
            var records = await _inventoryFixedAssetsService.GetIdents(id);
            return Json(records, JsonRequestBehavior.DenyGet);
        }

        public async Task<JsonResult> FindInventoryFixedAssetsItems(string searchTerm)
        {
            var results = await _inventoryFixedAssetsService.FindFixedAssets(searchTerm);
            return Json(results, JsonRequestBehavior.DenyGet);
        }

        public async Task<JsonResult> FindFixedAssetLocations(string searchTerm)
        {
            var results = await _inventoryFixedAssetsService.FindFixedAssetLocations(searchTerm);
            return Json(results, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Passes the posted item to the service and returns whatever model the service gives back.
        /// </summary>
        public async Task<JsonResult> AddFixedAsset(InventoryFixedAssetsItemModel fa)
        {
            var model = await _inventoryFixedAssetsService.AddFixedAsset(fa);
            return Json(model, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Shared by the create and edit pages. It makes three API calls in sequence: system
        /// parameters, document types and users. It fills either the passed model or a fresh
        /// default one.
        /// </summary>
        private async Task<InventoryFixedAssetsCreateViewModel> CreateViewModel(string selectedDocType = null, InventoryFixedAssetsCreateModel data = null)
        {
            var sysParam = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

            var docTypeViewModels = await _pantheonApiDocumentTypeClient.GetInventoryFixedAssetsDocTypes(CurrentUser.PantheonWebApiToken);
            var docTypes = Mapper.Map<List<DocTypeViewModel>>(docTypeViewModels);

            var users = await _pantheonApiUserClient.GetSysUsers(CurrentUser.PantheonWebApiToken);

            // Only an existing document gets AcKeyView, formatted from its AcKey by InvoiceHelper.
            if (data != null)
            {
                data.AcKeyView = InvoiceHelper.FormatAcKey(data.AcKey);
            }

            var viewModel = new InventoryFixedAssetsCreateViewModel
            {
                DefaultDecimalPlacesPrice = sysParam.DefaultDecimalPlacesPrice,
                DefaultDecimalPlacesValue = sysParam.DefaultDecimalPlacesValue,
                DefaultDecimalPlacesQuantity = sysParam.DefaultDecimalPlacesQuantity,
                CreateModel = data ?? new InventoryFixedAssetsCreateModel
                {
                    Date = DateTime.Now,
                    CommitteeMembers = new List<int> { 0, 0, 0 },
                    DocType = string.IsNullOrEmpty(selectedDocType) ? docTypes.FirstOrDefault().Id : selectedDocType
                },
                CommitteeMembers = Mapper.Map<List<UserDropdownViewModel>>(users),
                DocumentTypes = docTypes,
                InventoryTypes = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("O", Loc.FixedAssets),
                    new KeyValuePair<string, string>("D", Loc.SmallInventory)
                },
                InventoryStatuses = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("N", Loc.NotConfirmed),
                    new KeyValuePair<string, string>("P", Loc.Confirmed)
                },
                InventoryFixedAssetTypes = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("M", "M - " + Loc.MissingState),
                    new KeyValuePair<string, string>("N", "N - " + Loc.New),
                    new KeyValuePair<string, string>("P", "P - " + Loc.MovedState),
                    new KeyValuePair<string, string>("O", "O - " + Loc.UnchagedState),
                    new KeyValuePair<string, string>("D", "D - " + Loc.DestroyedState),
                    new KeyValuePair<string, string>("Z", "Z - " + Loc.ObsoleteState),
                    new KeyValuePair<string, string>("L", "L - " + Loc.ForLiquidationState),
                    new KeyValuePair<string, string>("X", "X - " + Loc.UndefinedState),
                }
            };
            return viewModel;
        }
    }
}
