/*
 * Validates a received bill create form by adding ModelState errors keyed by property name. The
 * due date, tax date, received and takeover dates, document type, supplier and receiving warehouse
 * are required. Each is checked independently, so every missing field gets its own error in one
 * call.
 */
using System.Web.Mvc;

using LanreVex.BackOffice.Models;

using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    public static class ReceivedBillsCreateViewModelValidatorExtension
    {
        public static void ValidateReceivedBillsCreateInstance(this Controller controller, ReceivedBillsCreateViewModel viewModel)
        {
            if (!viewModel.DateDue.HasValue)
            {
                controller.ModelState.AddModelError(nameof(viewModel.DateDue), Localizer.Loc.RequiredInput);
            }

            if (string.IsNullOrEmpty(viewModel.DocType))
            {
                controller.ModelState.AddModelError(nameof(viewModel.DocType), Localizer.Loc.RequiredInput);
            }

            if (string.IsNullOrEmpty(viewModel.SupplierId))
            {
                controller.ModelState.AddModelError(nameof(viewModel.SupplierId), Localizer.Loc.RequiredInput);
            }

            if (!viewModel.TaxDate.HasValue)
            {
                controller.ModelState.AddModelError(nameof(viewModel.TaxDate), Localizer.Loc.RequiredInput);
            }

            if (!viewModel.Received.HasValue)
            {
                controller.ModelState.AddModelError(nameof(viewModel.Received), Localizer.Loc.RequiredInput);
            }

            if (!viewModel.TakeoverDate.HasValue)
            {
                controller.ModelState.AddModelError(nameof(viewModel.TakeoverDate), Localizer.Loc.RequiredInput);
            }

            if (string.IsNullOrEmpty(viewModel.ReceivingWarehouse))
            {
                controller.ModelState.AddModelError(nameof(viewModel.ReceivingWarehouse), Localizer.Loc.RequiredInput);
            }

            // A whitespace-only note passes; for any other note the 4096 limit counts the
            // untrimmed length, including surrounding spaces.
            if (!string.IsNullOrEmpty(viewModel.Note?.Trim()) && viewModel.Note.Length > 4096)
            {
                controller.ModelState.AddModelError(nameof(viewModel.Note), string.Format(Localizer.Loc.MaxLength, 4096));
            }

            // The department becomes required only when IsObligDept is set on the form.
            if (string.IsNullOrEmpty(viewModel.Department) && viewModel.IsObligDept)
            {
                controller.ModelState.AddModelError(nameof(viewModel.Department), Localizer.Loc.RequiredInput);
            }
        }
    }
}
