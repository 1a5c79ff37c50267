/*
 * Checks an advance payment form and adds each failure to the controller's ModelState under the
 * matching property key, so the caller can test ModelState.IsValid afterwards. Every rule runs on
 * its own, so one call can add several errors, and nothing is returned.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using LanreVex.BackOffice.Models;
    using LanreVex.WebApi.Contracts.Enums;
    using System.Web.Mvc;

    public static class AdvancePaymentCreateViewModelValidatorExtension
    {
        public static void ValidateAdvancePaymentCreateInstance(this Controller controller, AdvancePaymentCreateData viewModel)
        {
            if (!viewModel.Date.HasValue)
                controller.ModelState.AddModelError("Date", Localizer.Loc.RequiredInput);

            if (!viewModel.ExpectedDeliveryDate.HasValue)
                controller.ModelState.AddModelError("ExpectedDeliveryDate", Localizer.Loc.RequiredInput);

            if (string.IsNullOrEmpty(viewModel.DocType))
                controller.ModelState.AddModelError("DocType", Localizer.Loc.RequiredInput);

            // A payment method is required only when the document can be fiscalized, and a value
            // made only of spaces counts as missing.
            if (viewModel.CanFiscalize)
            {
                if (string.IsNullOrEmpty(viewModel.PaymentMethodId?.Trim()))
                    controller.ModelState.AddModelError("PaymentMethodId", Localizer.Loc.RequiredInput);
            }

            // Whitespace-only notes skip the limit; any other note is measured untrimmed, so 4097
            // characters fail.
            if (!string.IsNullOrEmpty(viewModel.Note?.Trim()) && viewModel.Note.Length > 4096)
                controller.ModelState.AddModelError("Note", string.Format(Localizer.Loc.MaxLength, 4096));

            // The payment type decides which party is required: Issued needs a receiver and
            // Receiving needs an issuer, while any other type needs neither.
            if (string.IsNullOrEmpty(viewModel.ReceiverId) && viewModel.AdvancePaymentType == AdvancePaymentType.Issued)
                controller.ModelState.AddModelError("ReceiverId", Localizer.Loc.RequiredInput);

            if (string.IsNullOrEmpty(viewModel.IssuerId) && viewModel.AdvancePaymentType == AdvancePaymentType.Receiving)
                controller.ModelState.AddModelError("IssuerId", Localizer.Loc.RequiredInput);
        }
    }
}
