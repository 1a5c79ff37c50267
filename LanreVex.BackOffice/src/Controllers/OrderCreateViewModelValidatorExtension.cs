/*
 * Validates an order create form by adding ModelState errors keyed by property name; each check
 * runs regardless of earlier failures. Date, DateValid, DocType and ConsigneeId are always
 * required. Payment method and department become required only when the form's own flags demand
 * them.
 */
using System.Web.Mvc;

using LanreVex.BackOffice.Models;

using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    public static class OrderCreateViewModelValidatorExtension
    {
        public static void ValidateOrderCreateInstance(this Controller controller, OrderCreateFormData viewModel)
        {
            if (!viewModel.Date.HasValue)
            {
                controller.ModelState.AddModelError(nameof(viewModel.Date), Localizer.Loc.RequiredInput);
            }

            if (!viewModel.DateValid.HasValue)
            {
                controller.ModelState.AddModelError(nameof(viewModel.DateValid), Localizer.Loc.RequiredInput);
            }

            if (string.IsNullOrEmpty(viewModel.DocType))
            {
                controller.ModelState.AddModelError(nameof(viewModel.DocType), Localizer.Loc.RequiredInput);
            }

            if (!string.IsNullOrEmpty(viewModel.Note?.Trim()) && viewModel.Note.Length > 4096)
            {
                controller.ModelState.AddModelError(nameof(viewModel.Note), string.Format(Localizer.Loc.MaxLength, 4096));
            }

            if (string.IsNullOrEmpty(viewModel.ConsigneeId))
            {
                controller.ModelState.AddModelError(nameof(viewModel.ConsigneeId), Localizer.Loc.RequiredInput);
            }

            // The payment method is demanded only for orders that can be fiscalized; otherwise an
            // empty value passes.
            if (viewModel.CanFiscalize)
            {
                if (string.IsNullOrEmpty(viewModel.PaymentMethodId))
                {
                    controller.ModelState.AddModelError(nameof(viewModel.PaymentMethodId), Localizer.Loc.RequiredInput);
                }
            }

            // The department is required only when IsObligDept is set, so an empty department on a
            // form without that flag passes.
            if (string.IsNullOrEmpty(viewModel.Department) && viewModel.IsObligDept)
            {
                controller.ModelState.AddModelError(nameof(viewModel.Department), Localizer.Loc.RequiredInput);
            }
        }
    }
}
