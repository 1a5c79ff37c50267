/*
 * Exposes installment operations as JSON actions for authorized users, passing each call to the
 * Pantheon installments client with the current user's token. The contract action returns the
 * installments contract as an inline PDF.
 */
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Controllers
{
    [Authorize]
    public class InstallmentsController : Controller
    {
        private readonly IPantheonApiInstallmentsClient _pantheonApiInstallmentsClient;

        public InstallmentsController(IPantheonApiInstallmentsClient pantheonApiInstallmentsClient)
        {
            _pantheonApiInstallmentsClient = pantheonApiInstallmentsClient;
        }
         
        [HttpGet]
        public async Task<JsonResult> MoveInstallments(string acKey)
        {
            // The acKey is passed through unchanged together with the user's token.
            var result = await _pantheonApiInstallmentsClient.GetMoveInstallments(CurrentUser.PantheonWebApiToken, acKey);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> CreateMoveInstallments(InstallmentsCreateViewModel model)
        {
            // AutoMapper converts the posted view model to the API's InstallmentsCreateRequest
            // before the call.
            InstallmentsCreateResponse result = await _pantheonApiInstallmentsClient.CreateMoveInstallments(
                CurrentUser.PantheonWebApiToken, Mapper.Map<InstallmentsCreateRequest>(model));

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> UpdateInstallment(PaMoveInstPay model)
        {
            // Only the boolean outcome is returned to the client.
            bool result = await _pantheonApiInstallmentsClient.UpdateInstallment(CurrentUser.PantheonWebApiToken, model);

            return Json(result, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<JsonResult> ClearMoveInstallments(string acKey)
        {
            bool result = await _pantheonApiInstallmentsClient.ClearMoveInstallments(CurrentUser.PantheonWebApiToken, acKey);

            return Json(result, JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        public async Task<ActionResult> MoveInstallmentsContract(string acKey)
        {
            PaasPrintingErrorResponse contractBytes = await _pantheonApiInstallmentsClient.MoveInstallmentsContract(CurrentUser.PantheonWebApiToken, acKey);

            // A null response, a null stream or an empty stream all produce 404 instead of an
            // empty PDF.
            if (contractBytes == null || contractBytes.Stream == null || contractBytes.Stream.Length == 0)
            {
                return HttpNotFound();
            }

            // The byte content is served with the PDF MIME type.
            var contract = new FileContentResult(contractBytes.Stream, "application/pdf");

            if (Response != null)
            {
                // Inline disposition asks the browser to display the PDF rather than download it,
                // under the fixed file name given here; the header is added only when a Response
                // object exists.
                Response.Headers.Add("Content-Disposition", "inline; filename=InstallmentsContract.pdf");
            }

            return contract;
        }
    }
}
