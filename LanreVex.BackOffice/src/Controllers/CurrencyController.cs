/*
 * Exposes currency operations to the back office as JSON endpoints, each passing the current
 * user's Pantheon token and the request data to one API client and returning its result unchanged.
 * Rate lookups and the calculation-operation lookup answer GET. Currency changes and fx-rate
 * recalculations of moves and orders are POST only, since DenyGet makes MVC refuse to serialize
 * them for GET requests. The class requires the PANTHEON role, except for the two rate lookups,
 * which replace that rule with plain authentication.
 */
using System;
using System.Web.Mvc;
using LanreVex.BackOffice.Attributes;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Controllers
{
    [RedirectAuthorize(Roles = "PANTHEON")]
    public class CurrencyController : Controller
    {
        private readonly IPantheonApiSysParamClient _pantheonApiSysParamClient;
        private readonly IPantheonApiCurrencyClient _pantheonApiCurrencyClient;
        private readonly IPantheonApiTheMoveClient _pantheonApiTheMoveClient;
        private readonly IPantheonApiTheOrderClient _pantheonApiTheOrderClient;
        private readonly IPantheonApiSysParamPrimCurrClient _pantheonApiSysParamPrimCurrClient;

        public CurrencyController(IPantheonApiSysParamClient pantheonApiSysParamClient,
            IPantheonApiCurrencyClient pantheonApiCurrencyClient,
            IPantheonApiTheMoveClient pantheonApiTheMoveClient,
            IPantheonApiTheOrderClient pantheonApiTheOrderClient,
            IPantheonApiSysParamPrimCurrClient pantheonApiSysParamPrimCurrClient)
        {
            _pantheonApiSysParamClient = pantheonApiSysParamClient;
            _pantheonApiCurrencyClient = pantheonApiCurrencyClient;
            _pantheonApiTheMoveClient = pantheonApiTheMoveClient;
            _pantheonApiTheOrderClient = pantheonApiTheOrderClient;
            _pantheonApiSysParamPrimCurrClient = pantheonApiSysParamPrimCurrClient;
        }

        /// <summary>
        /// OverrideAuthorization drops the class-level PANTHEON requirement and Authorize then
        /// admits any signed-in user, so pages used by people without this role can still fetch a
        /// rate.
        /// </summary>
        [HttpGet]
        [OverrideAuthorization]
        [Authorize]
        public async Task<JsonResult> GetFxRate(string currency, DateTime date)
        {
            decimal fxRate = await _pantheonApiCurrencyClient.GetFxRate(CurrentUser.PantheonWebApiToken,
                new GetCurrencyFxRate { Currency = currency, Date = date });
            return Json(fxRate, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        [OverrideAuthorization]
        [Authorize]
        public async Task<JsonResult> GetIdentFxRate(string currency, string identCurrency, DateTime date)
        {
            decimal fxRate = await _pantheonApiCurrencyClient.GetIdentFxRate(CurrentUser.PantheonWebApiToken,
                new GetCurrencyFxRate { Currency = currency, IdentCurrency = identCurrency, Date = date });
            return Json(fxRate, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> MoveCurrencyChange(ChangeMoveCurrencyRequest model)
        {
            var result = await _pantheonApiTheMoveClient.ChangeMoveCurrency(CurrentUser.PantheonWebApiToken, model);
            return Json(result, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Order currency changes reuse ChangeMoveCurrencyRequest as their payload but go to the
        /// order client.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> OrderCurrencyChange(ChangeMoveCurrencyRequest model)
        {
            var result = await _pantheonApiTheOrderClient.ChangeOrderCurrency(CurrentUser.PantheonWebApiToken, model);
            return Json(result, JsonRequestBehavior.DenyGet);
        }
        /// <summary>
        /// Both recalculation actions go to the move client: this one recalculates a move from an
        /// invoice fx rate, the next one recalculates its positions.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> ChangeInvoiceFxRate(ChangeInvoiceFxRate model)
        { 
            var result = await _pantheonApiTheMoveClient.RecalculateMoveWithFxRate(CurrentUser.PantheonWebApiToken, model);
            return Json(result, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<JsonResult> RecalculatePositionsWithFxRate(RecalculateMovePositions model)
        {
            var result = await _pantheonApiTheMoveClient.RecalculateMovePositions(CurrentUser.PantheonWebApiToken, model);
            return Json(result, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Returns the calculation-operation string that the primary-currency system parameter
        /// holds for the given date; the class-level PANTHEON role still applies here.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> GetFxRateCalcOperation(DateTime date)
        {
            string calcOperation = await _pantheonApiSysParamPrimCurrClient.GetCalcOperationAsync(CurrentUser.PantheonWebApiToken, date);
            return Json(calcOperation, JsonRequestBehavior.AllowGet);
        }
    }
}
