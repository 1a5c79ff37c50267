/*
 * Exposes JSON endpoints to list, create, update and remove customer tariff sale items. AutoMapper
 * converts between CustTariffItemViewModel and the PaCustTariffSaleEx contract. Every action is
 * POST-only and carries the class attribute's PANTHEON role.
 */
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
	[RedirectAuthorize(Roles = "PANTHEON")]
	public class CustTariffSaleExController : Controller
	{
		private readonly IPantheonApiCustTariffSaleExClient _pantheonApiCustTariffSaleExClient;

		public CustTariffSaleExController(IPantheonApiCustTariffSaleExClient pantheonApiCustTariffSaleExClient)
		{
			_pantheonApiCustTariffSaleExClient = pantheonApiCustTariffSaleExClient;
		}

		[HttpPost]
		public async Task<JsonResult> ItemsList(string id)
		{
			// The id selects which tariff's items are returned, and the items are mapped into view
			// models.
			var itemsList = Mapper.Map<List<CustTariffItemViewModel>>(await _pantheonApiCustTariffSaleExClient.GetByIdAsync(CurrentUser.PantheonWebApiToken, id));

			return Json(itemsList, JsonRequestBehavior.DenyGet);
		}

		[HttpPost]
		public async Task<JsonResult> CreateItem(CustTariffItemViewModel data)
		{
			// A missing payload gets an error-shaped InvoiceItemCreateDataResponse instead of a {
			// success } object.
			if (data == null)
				return Json(new InvoiceItemCreateDataResponse { Error = Localizer.Loc.AddingNewInvoiceItemUnsuccessful }, JsonRequestBehavior.DenyGet);

			var response = await _pantheonApiCustTariffSaleExClient.CreateAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<PaCustTariffSaleEx>(data));
			// Creation counts as successful only when the response carries a non-empty
			// AcCustTariff. The record is then re-read by its AnQid so that the client receives
			// the stored row.
			if (response != null && !string.IsNullOrEmpty(response.AcCustTariff))
			{
				var record = await _pantheonApiCustTariffSaleExClient.GetByQidAsync(CurrentUser.PantheonWebApiToken, response.AnQid);
				if (record != null)
				{
					var responseData = new { success = true, item = Mapper.Map<CustTariffItemViewModel>(record) };
					return Json(responseData, JsonRequestBehavior.DenyGet);
				}
			}

			// Reached when creation failed or when the re-read found no record.
			return Json(new { success = false }, JsonRequestBehavior.DenyGet);
		}

		[HttpPost]
		public async Task<JsonResult> RemoveItem(int qid)
		{
			var response = await _pantheonApiCustTariffSaleExClient.RemoveAsync(CurrentUser.PantheonWebApiToken, qid);

			// The API's result is passed to the client unchanged.
			return Json(response, JsonRequestBehavior.DenyGet);
		}

		[HttpPost]
		public async Task<JsonResult> UpdateItem(CustTariffItemViewModel data)
		{
			var response = await _pantheonApiCustTariffSaleExClient.UpdateAsync(CurrentUser.PantheonWebApiToken, Mapper.Map<PaCustTariffSaleEx>(data));

			// The API's result is returned as-is, without mapping back to a view model.
			return Json(response, JsonRequestBehavior.DenyGet);
		}
	}
}
