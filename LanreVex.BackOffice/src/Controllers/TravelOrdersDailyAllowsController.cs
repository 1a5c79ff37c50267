/*
 * Back-office MVC controller for the daily allowance rows of a travel order identified by acKey
 * and a number anNo. The Create page and its form posts use the daily-allows service, and each
 * form post redirects back to Create. The other actions answer page scripts with JSON. A row
 * counts as domestic when GetDailyAllowByCountry finds its allowance code. The amount lookup calls
 * the Pantheon web API with the current user's token.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Controllers
{
   [Authorize]
   public class TravelOrdersDailyAllowsController : Controller
   {
      private readonly ITravelOrdersDailyAllowsService _travelOrdersDailyAllowsService;
      private readonly ITravelOrdersDistancesService _travelOrdersDistancesService;
      private readonly IPantheonApiHelper _pantheonApiHelper;
      public TravelOrdersDailyAllowsController(
         ITravelOrdersDailyAllowsService travelOrdersDailyAllowsService,
         ITravelOrdersDistancesService travelOrdersDistancesService,
         IPantheonApiHelper pantheonApiHelper
      )
      {
         _travelOrdersDailyAllowsService = travelOrdersDailyAllowsService;
         _travelOrdersDistancesService = travelOrdersDistancesService;
         _pantheonApiHelper = pantheonApiHelper;
      }

      public async Task<ActionResult> Create(int anNo, string acKey = "")
      {
         var model = new TravelOrdersDailyAllowsViewModel(acKey);

         // Rows are loaded only when a key is present; otherwise the view gets an empty model and
         // anNo is left unset.
         if (string.IsNullOrWhiteSpace(model.acKey) == false)
         {
            var response = await _travelOrdersDailyAllowsService.GetDailyAllows(acKey);
            foreach (var dailyAllow in response)
            {
               // Each row's allowance code is looked up. If it is found, the row is domestic, and
               // an acType of "1" also sets IsFromSixToEight. If it is not found, both flags are
               // cleared. CheckForDomestic applies the same rule to a single code.
               var dailyAllowEntity = await _travelOrdersDailyAllowsService.GetDailyAllowByCountry(dailyAllow.DailyAllow);
               if (dailyAllowEntity != null)
               {
                  dailyAllow.IsDomestic = true;

                  if (dailyAllowEntity.acType != null && dailyAllowEntity.acType == "1")
                  {
                     dailyAllow.IsFromSixToEight = true;
                  }
               }
               else
               {
                  dailyAllow.IsDomestic = false;
                  dailyAllow.IsFromSixToEight = false;
               }
            }
            model.anNo = anNo;
            // Every row for the key is flagged first. Then only the rows whose AnNo equals the
            // requested anNo are kept for the view.
            model.travelOrderDailyAllowsList = response.Where(s => s.AnNo == anNo);
         }

         return View(model);
      }

      [HttpPost]
      public async Task<ActionResult> CreateDailyAllow(TravelOrderDailyAllow travelOrderDailyAllow)
      {
         // The posted ordinal number becomes AnNo and is also used to fetch the distance, so the
         // new row, its distance and the redirect all refer to the same number.
         travelOrderDailyAllow.AnNo = travelOrderDailyAllow.DailyAllowOrdinalNumber;
         travelOrderDailyAllow.AddManual = true;

         var travelOrderDistance = await _travelOrdersDistancesService.GetDistance(travelOrderDailyAllow.AcKey, travelOrderDailyAllow.DailyAllowOrdinalNumber);

         var dailyAllow = await _travelOrdersDailyAllowsService.CreateWithDistance(travelOrderDistance, travelOrderDailyAllow);

         // TotalHours is the number of days times 24; for example, anDailyAllowNo 2 gives "48". It
         // is set after CreateWithDistance builds the row and before CreateNewDailyAllow saves it.
         dailyAllow.TotalHours = (dailyAllow.anDailyAllowNo * 24).ToString();

         await _travelOrdersDailyAllowsService.CreateNewDailyAllow(dailyAllow);

         return RedirectToAction("Create", new { anNo = travelOrderDailyAllow.AnNo, acKey = travelOrderDailyAllow.AcKey });
      }

      [HttpPost]
      public async Task<ActionResult> UpdateDailyAllow(TravelOrderDailyAllow travelOrderDailyAllow)
      {
         var test = await _travelOrdersDailyAllowsService.UpdateDailyAllow(travelOrderDailyAllow);

         return RedirectToAction("Create", new { anNo = travelOrderDailyAllow.AnNo, acKey = travelOrderDailyAllow.AcKey });
      }

      [HttpPost]
      public async Task<JsonResult> UpdateDailyAllowAjax(TravelOrderDailyAllow travelOrderDailyAllow)
      {
         // This is the same update as UpdateDailyAllow, but the service result is returned as JSON
         // instead of a redirect.
         var test = await _travelOrdersDailyAllowsService.UpdateDailyAllow(travelOrderDailyAllow);

         return Json(test, JsonRequestBehavior.AllowGet);
      }

      public async Task<JsonResult> GetDailyAllowTypes(string searchTerm = "")
      {
         var result = await _travelOrdersDailyAllowsService.GetDailyAllowTypes(searchTerm);

         // Each type becomes an Id/Text pair. For example, code "A1" with name "X" gives Id "A1"
         // and Text "A1 | X".
         var travelOrderDailyAllowTypes = result.Select(s => new
         {
            Id = s.acDailyAllow,
            Text = s.acDailyAllow + " | " + s.acName
         });

         return Json(travelOrderDailyAllowTypes, JsonRequestBehavior.AllowGet);
      }

      [HttpGet]
      public async Task<JsonResult> CheckForDomestic(string dailyAllow)
      {
         var dailyAllowEntity = await _travelOrdersDailyAllowsService.GetDailyAllowByCountry(dailyAllow);
         bool isDomestic = false, isFromSixToEight = false;
         // An anonymous object copies the flag values when it is built, so this default holds
         // false/false and is rebuilt after the flags change.
         var returnObject = new { isDomestic, isFromSixToEight };

         if (dailyAllowEntity != null)
         {
            isDomestic = true;
            if (dailyAllowEntity.acType != null && dailyAllowEntity.acType.Equals("1"))
            {
               isFromSixToEight = true;
            }

            returnObject = new { isDomestic, isFromSixToEight };
            return Json(returnObject, JsonRequestBehavior.AllowGet);
         }
         return Json(returnObject, JsonRequestBehavior.AllowGet);
      }

      public async Task<JsonResult> GetDailyAllowAmount(string dailyAllow, System.DateTime? dateTimeFrom)
      {
         // A missing start date falls back to the server's current local time. The date goes into
         // the query string through ToString, so its format follows the server culture.
         dateTimeFrom = dateTimeFrom == null ? System.DateTime.Now : dateTimeFrom;

         var getStatusQuery = $"/v1/travel-orders/daily-allows/get-amount?dailyAllow={dailyAllow}&dateTimeFrom={dateTimeFrom.ToString()}";

         var dailyAllowAmount = await _pantheonApiHelper.GetAsync<TravelOrderDailyAllowAmount>
         (
            CurrentUser.PantheonWebApiToken,
            getStatusQuery,
            null
         );

         return Json(dailyAllowAmount, JsonRequestBehavior.AllowGet);
      }

      [HttpPost]
      public async Task<JsonResult> SaveDailyAllow(TravelOrderDailyAllow travelOrderDailyAllow)
      {
         // The service's result for the saved row is returned to the caller as JSON.
         var updatedValue = await _travelOrdersDailyAllowsService.SaveDailyAllow(travelOrderDailyAllow);

         return Json(updatedValue, JsonRequestBehavior.AllowGet);
      }

      [HttpPost]
      public async Task<JsonResult> DeleteDailyAllow(int qId)
      {
         // The delete result is passed back as JSON, so the calling script can act on it without
         // reloading the page.
         var result = await _travelOrdersDailyAllowsService.DeleteDailyAllow(qId);

         return Json(result, JsonRequestBehavior.AllowGet);
      }
   }
}
