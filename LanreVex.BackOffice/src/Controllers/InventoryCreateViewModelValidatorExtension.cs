/*
 * Checks an inventory create form: a date and a receiver are required and a note may hold at most
 * 4096 characters, with each error added to ModelState under its property name.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using LanreVex.BackOffice.Models;
    using System.Web.Mvc;

    public static class InventoryCreateViewModelValidatorExtension
    {
        public static void ValidateInventoryInstance(this Controller controller, InventoryCreateViewModel viewModel)
        {
            if (!viewModel.Date.HasValue)
                controller.ModelState.AddModelError("Date", Localizer.Loc.RequiredInput);

            if (string.IsNullOrEmpty(viewModel.ReceiverId))
                controller.ModelState.AddModelError("ReceiverId", Localizer.Loc.RequiredInput);

            // Whitespace-only notes skip the limit; any other note counts its untrimmed length.
            if (!string.IsNullOrEmpty(viewModel.Note?.Trim()) && viewModel.Note.Length > 4096)
                controller.ModelState.AddModelError("Note", string.Format(Localizer.Loc.MaxLength, 4096));
        }
    }
}
