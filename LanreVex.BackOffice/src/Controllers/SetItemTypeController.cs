/*
 * Serves JSON lookups of set item types to the back office, reading them from the Pantheon
 * set-item-type API client with the current user's API token. SearchSetItemTypes returns a plain
 * filtered list, while SetItemTypeList feeds a paged DataTables grid.
 */
namespace LanreVex.BackOffice.Controllers
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Web.Mvc;

    using AutoMapper;

    using Models;

    using Attributes;
    using WebApi.Contracts;

    using LanreVex_Data.Localizations;
    using Helpers;

    using WebClient.PantheonApi.Interfaces;

    [RedirectAuthorize(Roles = "SIFART")]
    public class SetItemTypeController : Controller
    {
        private readonly IPantheonApiTheSetItemTypeClient _pantheonApiTheSetItemTypeClient;

        public SetItemTypeController(IPantheonApiTheSetItemTypeClient pantheonApiTheSetItemTypeClient)
        {
            _pantheonApiTheSetItemTypeClient = pantheonApiTheSetItemTypeClient;
        }

        public async Task<JsonResult> SearchSetItemTypes(string search)
        {
            // The search text goes to the API as the filter, and the results are mapped to
            // SetItemTypeViewModel. DenyGet means MVC serves this JSON only on non-GET requests.
            var resultContent = Mapper.Map<List<SetItemTypeViewModel>>(
                await _pantheonApiTheSetItemTypeClient.GetFilteredAsync(CurrentUser.PantheonWebApiToken, search));

            return Json(resultContent, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<JsonResult> SetItemTypeList(GridColumnFilterModel filterModel)
        {
            // The column filter becomes a PagedRequest, and DataTablesHelper adds filtering data
            // from Request before the paged API call.
            var dataTableSettings = DataTablesHelper.SetFilteringData<PagedRequest>(Mapper.Map<PagedRequest>(filterModel), Request);

            var list = await _pantheonApiTheSetItemTypeClient.GetGridDataAsync(CurrentUser.PantheonWebApiToken, dataTableSettings);

            // PaSetItemType rows are shaped into SetItemTypeViewModel together with the original
            // filter model for the DataTables reply.
            return Json(
                DataTablesHelper.GenerateDataTablesResponse<PaSetItemType, SetItemTypeViewModel>(list, filterModel),
                JsonRequestBehavior.DenyGet);
        }
    }
}
