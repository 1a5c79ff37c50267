/*
 * Serves the duty page and its JSON endpoints: a DataTables list, an update, a typeahead search
 * and an excise lookup for items. AutoMapper converts models to and from the PaDuty contract, and
 * each call forwards the current user's API token.
 */
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
	[RedirectAuthorize(Roles = "PANTHEON")]
	public class DutyController : Controller
	{
		private readonly IPantheonApiDutyClient _pantheonApiDutyClient;

		public DutyController(IPantheonApiDutyClient pantheonApiDutyClient)
		{
			_pantheonApiDutyClient = pantheonApiDutyClient;
		}

		public ActionResult Index()
		{
			return View();
		}

		/// <summary>
		/// Maps the model to PaDuty and returns the API's success value. Json without a behavior
		/// argument rejects GET requests.
		/// </summary>
		public async Task<JsonResult> Edit(DutyViewModel model)
		{
			var success = await _pantheonApiDutyClient.Update(CurrentUser.PantheonWebApiToken, Mapper.Map<PaDuty>(model));

			return Json(success);
		}

		[HttpPost]
		public async Task<JsonResult> DutyList(GridColumnFilterModel filterModel)
		{
			// Maps grid filter input into a PagedRequest and completes it with filter data taken
			// from the HTTP request.
			var request = DataTablesHelper.SetFilteringData(Mapper.Map<PagedRequest>(filterModel), Request);

			var list = await _pantheonApiDutyClient.GetAsync(CurrentUser.PantheonWebApiToken, request);

			return Json(DataTablesHelper.GenerateDataTablesResponse<PaDuty, DutyViewModel>(list, filterModel), JsonRequestBehavior.DenyGet);
		}

		public async Task<JsonResult> SearchDuties(string search)
		{
			var duties = Mapper.Map<List<DutyTypeaheadViewModel>>(await _pantheonApiDutyClient.GetFilteredAsync(CurrentUser.PantheonWebApiToken, search));
			var localization = new
			{
				Code = Localizer.Loc.Code,
				Title = Localizer.Loc.Title,
				Type = Localizer.Loc.Type
			};
			// Each result receives the same localized Code, Title and Type labels. Select applies
			// them as the serializer enumerates.
			var results = duties.Select(s => { s.Localization = localization; return s; });

			return Json(results, JsonRequestBehavior.DenyGet);
		}

		/// <summary>
		/// OverrideAuthorization drops authorization filters declared at controller or global
		/// scope. This action therefore only needs a signed-in user through Authorize, not the
		/// class role, and it also answers GET.
		/// </summary>
		[HttpGet]
		[OverrideAuthorization]
		[Authorize]
		public async Task<JsonResult> GetItemExcises(ItemsExciseRequest data)
		{
			var itemExcise = await _pantheonApiDutyClient.GetItemExcises(CurrentUser.PantheonWebApiToken, data);
			return Json(itemExcise, JsonRequestBehavior.AllowGet);
		}
	}
}
