/*
 * Answers item (ident) lookups for the back office as JSON from the Pantheon set-item client,
 * using the current user's token: typeahead searches, select-list options, a paged DataTables
 * grid, price queries and single-item details. The typeahead searches map results to
 * SetItemTypeaheadViewModel. When a subject is given, they load that subject once and stamp its
 * PriceRate and warehouse-stock flag on every row. SearchIdents also checks the inherited
 * _authInfo for the "GR_B2B" granule and, when it is present, calls the users client to narrow
 * results to the user's own subject.
 */
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Models.Typeahead;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Linq;

namespace LanreVex.BackOffice.Controllers
{
    /// <summary>
    /// These class-level roles apply to every action except those marked [OverrideAuthorization],
    /// which drops this filter for them.
    /// </summary>
    [RedirectAuthorize(Roles = "SIFART,SIFARTMS")]
    public class SetItemController : SeltatixController
    {
        private readonly IPantheonApiTheSetItemClient _pantheonApiTheSetItemClient;
        private readonly IPantheonApiTheSetItemTypeClient _pantheonApiTheSetItemTypeClient;
        private readonly IPantheonApiTheSetItemCategoryClient _pantheonApiTheSetCategoryTypeClient;
        private readonly IPantheonApiMeasurementUnitClient _pantheonApiMeasurementUnitClient;
        private readonly IPantheonApiTaxClient _pantheonApiTaxClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IPantheonApiUsersClient _pantheonApiUsersClient;

        /// <summary>
        /// authInfo goes to the base SeltatixController, and SearchIdents reads it there as
        /// _authInfo.
        /// </summary>
        public SetItemController(
            IAuthInfo authInfo,
            IPantheonApiTheSetItemClient pantheonApiTheSetItemClient,
            IPantheonApiTheSetItemTypeClient pantheonApiTheSetItemTypeClient,
            IPantheonApiTheSetItemCategoryClient pantheonApiTheSetCategoryTypeClient,
            IPantheonApiMeasurementUnitClient pantheonApiMeasurementUnitClient,
            IPantheonApiTaxClient pantheonApiTaxClient,
            IPantheonApiSubjectClient pantheonApiSubjectClient,
            IPantheonApiUsersClient pantheonApiUsersClient) : base(authInfo)
        {
            _pantheonApiTheSetItemClient = pantheonApiTheSetItemClient;
            _pantheonApiTheSetItemTypeClient = pantheonApiTheSetItemTypeClient;
            _pantheonApiTheSetCategoryTypeClient = pantheonApiTheSetCategoryTypeClient;
            _pantheonApiMeasurementUnitClient = pantheonApiMeasurementUnitClient;
            _pantheonApiTaxClient = pantheonApiTaxClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _pantheonApiUsersClient = pantheonApiUsersClient;
        }

        [OverrideAuthorization]
        public async Task<JsonResult> SearchIdents(string search, string warehouse, string subject,
            string wayOfSale, string saleType, string priceType, bool? isAdvPayFisc,
            string limitToSubjectId = null, string specPayment = null, string getByCode = null)
        {
            // For "GR_B2B" users, the incoming limitToSubjectId is replaced by the Subject stored
            // on the user's own record, so any value the caller supplied is ignored for them.
            if (_authInfo.HasGranule("GR_B2B"))
            {
                var user = await _pantheonApiUsersClient.GetUserAsync(CurrentUser.PantheonWebApiToken, CurrentUser.QId, "DefaultPermissions");
                limitToSubjectId = user.Subject;
            }

            // LimitToSubjectId is resolved in this order: the possibly overwritten
            // limitToSubjectId, then the subject argument for "GR_B2B" users, otherwise null. For
            // example, a B2B user whose record has no Subject and who passes subject "S1" searches
            // with "S1", while a non-B2B user passing neither gets null. A null isAdvPayFisc is
            // sent as false, and wayOfSale is sent as SubjectType.
            var productsData = await _pantheonApiTheSetItemClient.GetFilteredAsync(CurrentUser.PantheonWebApiToken,
                new IdentSearch
                {
                    Search = search,
                    Warehouse = warehouse,
                    Subject = subject,
                    SubjectType = wayOfSale,
                    SaleType = saleType,
                    PriceType = priceType,
                    IsAdvPayFisc = isAdvPayFisc.HasValue && isAdvPayFisc.Value,
                    SpecPayment = specPayment,
                    LimitToSubjectId = limitToSubjectId != null ? limitToSubjectId :
                        _authInfo.HasGranule("GR_B2B") ? subject : null,
                    GetByCode = getByCode
                });

            var result = Mapper.Map<SetItemTypeaheadViewModel[]>(productsData);
            // These defaults hold when no subject is given or the subject lookup returns null: the
            // sale-price rate and a false stock flag.
            var priceRate = PriceRate.SalePrice;
            var warehouseStockNotInQty = false;

            if (!string.IsNullOrEmpty(subject))
            {
                var subjectData = await _pantheonApiSubjectClient.GetByIdSimple(CurrentUser.PantheonWebApiToken,
                    new GetByIdRequest()
                    {
                        Id = subject
                    });
                // This action loads the subject with GetByIdSimple, while
                // SearchIdentsIncludeSerial uses GetByIdAsync.
                priceRate = subjectData != null ? subjectData.PriceRate : PriceRate.SalePrice;
                warehouseStockNotInQty = subjectData?.WarehouseStockNotInQty ?? false;

            }

            // The Select changes and returns the same mapped objects. Because LINQ defers it, the
            // stamping runs while the JSON result is serialized. The subject's
            // WarehouseStockNotInQty value is written into each row's WarehouseStockInQty.
            return Json(result.Select(s =>
            {
                s.PriceRate = priceRate;
                s.WarehouseStockInQty = warehouseStockNotInQty;
                return s;
            }), JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetIdents(string searchTerm = "", bool valueWithKey = false)
        {
            var productsData = await _pantheonApiTheSetItemClient.GetFilteredAsync(CurrentUser.PantheonWebApiToken,
                new IdentSearch { Search = searchTerm });

            // Builds select-list pairs where Id is the ident and Text is the name. With
            // valueWithKey, Text is "ident | name", so ident "A1" and name "Bolt" give "A1 |
            // Bolt".
            var result = productsData.Select(q =>
            {
                return
                    new { Id = q.Ident, Text = valueWithKey ? q.Ident + " | " + q.Name : q.Name };
            });

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> SetItemsList(ProductsGridFilterModel filterModel)
        {
            // The posted grid filter is mapped to PaSetItemListRequest and DataTablesHelper adds
            // filtering from the raw Request. The paged result is then converted into a DataTables
            // response of SetItemViewModel rows.
            var request = DataTablesHelper.SetFilteringData(Mapper.Map<PaSetItemListRequest>(filterModel), Request);
            var gridData = await _pantheonApiTheSetItemClient.GetAsync(CurrentUser.PantheonWebApiToken, request);
            return Json(DataTablesHelper.GenerateDataTablesResponse<PaSetItem, SetItemViewModel>(gridData, filterModel), JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> GetItemPrice(GetItemPriceRequest model)
        {
           
            // The price request is forwarded unchanged, and the client's answer is returned
            // without mapping.
            var result = await _pantheonApiTheSetItemClient.GetItemPrice(CurrentUser.PantheonWebApiToken, model);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// This action is also exempt from the class roles. It searches inventory items by text,
        /// warehouse or code and returns typeahead rows without any subject-based stamping.
        /// </summary>
        [OverrideAuthorization]
        public async Task<JsonResult> SearchInventoryIdents(string search, string warehouse, string getByCode = null)
        {
            var productsData = await _pantheonApiTheSetItemClient.GetFilteredInventoryItemsAsync(CurrentUser.PantheonWebApiToken,
                new IdentSearch
                {
                    Search = search,
                    Warehouse = warehouse,
                    GetByCode = getByCode
                });

            var result = Mapper.Map<SetItemTypeaheadViewModel[]>(productsData);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// This action has no verb attribute and keeps the class roles. Unlike SearchIdents, it
        /// always sends the subject as LimitToSubjectId, and an empty subject skips the subject
        /// lookup.
        /// </summary>
        public async Task<JsonResult> SearchIdentsIncludeSerial(string search, string warehouse, string subject)
        {
            var productsData = await _pantheonApiTheSetItemClient.GetFilteredIncludeSerialAsync(CurrentUser.PantheonWebApiToken,
                new IdentSearch
                {
                    Search = search,
                    Warehouse = warehouse,
                    LimitToSubjectId = subject
                });

            var result = Mapper.Map<SetItemTypeaheadViewModel[]>(productsData);
            var priceRate = PriceRate.SalePrice;
            var warehouseStockNotInQty = false;

            if (!string.IsNullOrEmpty(subject))
            {
                var subjectData = await _pantheonApiSubjectClient.GetByIdAsync(CurrentUser.PantheonWebApiToken,
                    new GetByIdRequest()
                    {
                        Id = subject
                    });
                priceRate = subjectData != null ? subjectData.PriceRate : PriceRate.SalePrice;
                warehouseStockNotInQty = subjectData?.WarehouseStockNotInQty ?? false;
            }

            return Json(result.Select(s =>
            {
                s.PriceRate = priceRate;
                s.WarehouseStockInQty = warehouseStockNotInQty;

                return s;
            }), JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetById(string id)
        {
            // GetById maps to the grid view model, while GetDetails and GetInventoryDetails below
            // map to the typeahead view model.
            var result = Mapper.Map<SetItemViewModel>(await _pantheonApiTheSetItemClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id));
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetDetails(string id)
        {
            var result = Mapper.Map<SetItemTypeaheadViewModel>(await _pantheonApiTheSetItemClient.GetDetails(CurrentUser.PantheonWebApiToken, id));
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public async Task<JsonResult> GetInventoryDetails(string id)
        {
            var result = Mapper.Map<SetItemTypeaheadViewModel>(await _pantheonApiTheSetItemClient.GetInventoryDetails(CurrentUser.PantheonWebApiToken, id));
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> GetContrPriceEx(SetItemPriceEx model)
        {
            // The price-extension model is forwarded unchanged, and the client result is returned
            // as it is.
            var result = await _pantheonApiTheSetItemClient.GetContrPriceEx(CurrentUser.PantheonWebApiToken, model);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
