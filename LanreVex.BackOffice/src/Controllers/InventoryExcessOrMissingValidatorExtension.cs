/*
 * Validates an inventory excess or missing form by adding ModelState errors. Date and DocType are
 * required, and a non-blank Note may hold at most 4096 characters, counted before trimming. Every
 * check runs, so several errors can be recorded in one call.
 */
using System.Web.Mvc;

using LanreVex.BackOffice.Models;

using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    public static class InventoryExcessOrMissingValidatorExtension
    {
        public static void ValidateInventoryExcessOrMissingInstance(this Controller controller, InventoryExcessOrMissingViewModel viewModel)
        {
            if (!viewModel.Date.HasValue)
            {
                controller.ModelState.AddModelError(nameof(viewModel.Date), Localizer.Loc.RequiredInput);
            }

            if (string.IsNullOrEmpty(viewModel.DocType))
            {
                controller.ModelState.AddModelError(nameof(viewModel.DocType), Localizer.Loc.RequiredInput);
            }

            if (!string.IsNullOrEmpty(viewModel.Note?.Trim()) && viewModel.Note.Length > 4096)
            {
                controller.ModelState.AddModelError(nameof(viewModel.Note), string.Format(Localizer.Loc.MaxLength, 4096));
            }
        }
    }
}
