/*
 * Checks a payment method create model's Id, which must be non-blank and at most 3 characters; for
 * example, 'CASH' gets the max-length error under Id.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using LanreVex.BackOffice.Models;

    using System.Web.Mvc;

    public static class PaymentMethodModelValidatorExtension
    {
        public static void ValidatePaymentMethodCreateInstance(this Controller controller, PaymentMethodCreateViewModel viewModel)
        {
            // A blank Id gets only the required error.
            if (string.IsNullOrWhiteSpace(viewModel.Id))
                controller.ModelState.AddModelError("Id", Localizer.Loc.RequiredInput);
            else if (viewModel.Id.Length > 3)
                controller.ModelState.AddModelError("Id", string.Format(Localizer.Loc.MaxLength, 3));
        }
    }
}
