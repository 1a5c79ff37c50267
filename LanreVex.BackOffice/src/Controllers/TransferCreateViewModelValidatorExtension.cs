/*
 * Validates a transfer: a null or empty ReceiverId adds a required-input error under "ReceiverId",
 * and nothing else is checked.
 */
using System.Web.Mvc;
using LanreVex_Data.Localizations;
using LanreVex.BackOffice.Models;

namespace LanreVex.BackOffice.Controllers
{
    public static class TransferCreateViewModelValidatorExtension
    {
        public static void ValidateTransferCreateInstance(this Controller controller, TransferCreateData viewModel)
        {
            if (string.IsNullOrEmpty(viewModel.ReceiverId))
                controller.ModelState.AddModelError("ReceiverId", Localizer.Loc.RequiredInput);
        }
    }
}
