/*
 * Checks a wholesale create form by running every rule in turn and adding a localized ModelState
 * error under each failing property, so several errors can come back at once. Three dates, a
 * document type and a receiver are always required. The other fields depend on flags on the form
 * or on the current user's localization.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using LanreVex.BackOffice.Models;
    using System.Web.Mvc;

    public static class WholesaleCreateViewModelValidatorExtension
    {
        public static void ValidateWholesaleCreateInstance(this Controller controller, WholesaleCreateFormData viewModel)
        {
            if (!viewModel.Date.HasValue)
                controller.ModelState.AddModelError("Date", Localizer.Loc.RequiredInput);

            if (!viewModel.DateDue.HasValue)
                controller.ModelState.AddModelError("DateDue", Localizer.Loc.RequiredInput);

            if (!viewModel.InvoiceDate.HasValue)
                controller.ModelState.AddModelError("InvoiceDate", Localizer.Loc.RequiredInput);

            if (string.IsNullOrEmpty(viewModel.DocType))
                controller.ModelState.AddModelError("DocType", Localizer.Loc.RequiredInput);

            // A payment method is needed only when the form can be fiscalized, and a value made
            // only of spaces counts as missing.
            if (viewModel.CanFiscalize)
            {
                if (string.IsNullOrEmpty(viewModel.PaymentMethodId?.Trim()))
                    controller.ModelState.AddModelError("PaymentMethodId", Localizer.Loc.RequiredInput);
            }

            if (!string.IsNullOrEmpty(viewModel.Note?.Trim()) && viewModel.Note.Length > 4096)
                controller.ModelState.AddModelError("Note", string.Format(Localizer.Loc.MaxLength, 4096));

            if (string.IsNullOrEmpty(viewModel.ReceiverId))
                controller.ModelState.AddModelError("ReceiverId", Localizer.Loc.RequiredInput);

            // Department is required only when IsObligDept is set.
            if (string.IsNullOrEmpty(viewModel.Department) && viewModel.IsObligDept)
                controller.ModelState.AddModelError("Department", Localizer.Loc.RequiredInput);

            // The 50-character cost center limit applies only under Russian localization; under
            // any other localization, any length passes.
            if (CurrentUser.Localization == Localization.Code.Russian && !string.IsNullOrEmpty(viewModel.BuyerCostCenterId)&& viewModel.BuyerCostCenterId.Length>50)
                controller.ModelState.AddModelError("BuyerCostCenterId", string.Format(Localizer.Loc.MaxLength, 50));

        }
    }
}
