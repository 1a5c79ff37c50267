/*
 * Serves item-category data to the back office as JSON through a typeahead search and three
 * DataTables grid endpoints. Each grid action maps the posted filter model to a
 * PagedClassificationRequest and lets DataTablesHelper add filtering taken from the raw Request.
 * It then calls GetGridDataAsync on the injected category client and converts the paged result
 * into a DataTables response of SetItemCategoryViewModel rows. The primary and secondary grids
 * differ only in the IsPrimary value they force.
 */
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Controllers
{
    [RedirectAuthorize(Roles = "SIFART")]
    public class SetItemCategoryController : Controller
    {
        private readonly IPantheonApiTheSetItemCategoryClient _pantheonApiTheSetItemCategoryClient;

        public SetItemCategoryController(IPantheonApiTheSetItemCategoryClient pantheonApiTheSetItemCategoryClient)
        {
            _pantheonApiTheSetItemCategoryClient = pantheonApiTheSetItemCategoryClient;
        }

        /// <summary>
        /// This action has no verb attribute, so any HTTP method reaches it. Results are mapped to
        /// SetItemCategoryViewModel for the typeahead.
        /// </summary>
        public async Task<JsonResult> SearchSetItemTypes(string search)
        {
            var result = Mapper.Map<SetItemCategoryViewModel[]>(await _pantheonApiTheSetItemCategoryClient.GetFilteredAsync(CurrentUser.PantheonWebApiToken, search));
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> SetItemPrimaryCategoryList(BaseGridFilterModel filterModel)
        {
            var dataContractsPagedRequest = DataTablesHelper.SetFilteringData(Mapper.Map<PagedClassificationRequest>(filterModel), Request);
            // IsPrimary is assigned after mapping and filtering, so this true value overrides
            // anything those steps set. The secondary grid below forces false in the same
            // position.
            dataContractsPagedRequest.IsPrimary = true;
            var gridData = await _pantheonApiTheSetItemCategoryClient.GetGridDataAsync(CurrentUser.PantheonWebApiToken, dataContractsPagedRequest);
            return Json(DataTablesHelper.GenerateDataTablesResponse<PaSetItemCategory, SetItemCategoryViewModel>(gridData, filterModel), JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> SetItemSecondaryCategoryList(BaseGridFilterModel filterModel)
        {
            var dataContractsPagedRequest = DataTablesHelper.SetFilteringData(Mapper.Map<PagedClassificationRequest>(filterModel), Request);
            dataContractsPagedRequest.IsPrimary = false;
            var gridData = await _pantheonApiTheSetItemCategoryClient.GetGridDataAsync(CurrentUser.PantheonWebApiToken, dataContractsPagedRequest);
            return Json(DataTablesHelper.GenerateDataTablesResponse<PaSetItemCategory, SetItemCategoryViewModel>(gridData, filterModel), JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> SetItemCategoryList(GridColumnFilterModel filterModel)
        {
            // This grid takes a GridColumnFilterModel and leaves IsPrimary however mapping and
            // filtering set it, unlike the two grids above.
            var dataContractsPagedRequest = DataTablesHelper.SetFilteringData(Mapper.Map<PagedClassificationRequest>(filterModel), Request);
            var gridData = await _pantheonApiTheSetItemCategoryClient.GetGridDataAsync(CurrentUser.PantheonWebApiToken, dataContractsPagedRequest);
            return Json(DataTablesHelper.GenerateDataTablesResponse<PaSetItemCategory, SetItemCategoryViewModel>(gridData, filterModel), JsonRequestBehavior.AllowGet);
        }
    }
}
