/*
 * Supplies DataTables JSON for document type entries and checks for marked entries that lack a
 * document type. The list action maps grid filter input into a PagedRequest, applies request
 * filtering through DataTablesHelper, and shapes the API result into the table's response format.
 */
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
	[RedirectAuthorize(Roles = "SIF", Granules = "GR_IN")]
	public class DocTypePrChController : Controller
	{
		private readonly IPantheonApiDocTypePrChClient _pantheonApiDocTypePrChClient;

		public DocTypePrChController(IPantheonApiDocTypePrChClient pantheonApiDocTypePrChClient)
		{
			_pantheonApiDocTypePrChClient = pantheonApiDocTypePrChClient;
		}

		[HttpPost]
		public async Task<JsonResult> DocTypePrChList(GridColumnFilterModel filterModel)
		{
			var request = DataTablesHelper.SetFilteringData(Mapper.Map<PagedRequest>(filterModel), Request);

			var list = await _pantheonApiDocTypePrChClient.GetAsync(CurrentUser.PantheonWebApiToken, request);

			return Json(DataTablesHelper.GenerateDataTablesResponse<PaSetDocTypePrCh, DocTypePrChViewModel>(list, filterModel), JsonRequestBehavior.DenyGet);
		}

		[HttpGet]
		public async Task<JsonResult> DocTypePrChHasMarkedEmptyDocType()
		{
			// Passes no paged request here, unlike DocTypePrChList.
			var list = await _pantheonApiDocTypePrChClient.GetAsync(CurrentUser.PantheonWebApiToken, null);
			// True when any item has AcMarked "T" and an AcDocType that is null, empty or
			// whitespace only. A null or empty list gives false.
			bool hasDocType = list != null && list.Items.Count() > 0 ? list.Items.Any(a => a.AcMarked == "T" && (string.IsNullOrEmpty(a.AcDocType) || string.IsNullOrWhiteSpace(a.AcDocType))) : false;

			return Json(hasDocType, JsonRequestBehavior.AllowGet);
		}
	}
}
