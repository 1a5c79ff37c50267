/*
 * Checks a price change create form: date and receiver are required and a note may hold at most
 * 4096 characters, with each failing rule adding its own localized ModelState error.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using LanreVex.BackOffice.Models;
    using System.Web.Mvc;

    public static class PriceChangeViewModelValidatorExtension
    {
        public static void ValidatePriceChangeCreateInstance(this Controller controller, PriceChangeCreateViewModel viewModel)
        {
            if (!viewModel.Date.HasValue)
                controller.ModelState.AddModelError("Date", Localizer.Loc.RequiredInput);

            if (string.IsNullOrEmpty(viewModel.ReceiverId))
                controller.ModelState.AddModelError("ReceiverId", Localizer.Loc.RequiredInput);

            // Whitespace-only notes pass whatever their length; other notes are measured
            // untrimmed.
            if (!string.IsNullOrEmpty(viewModel.Note?.Trim()) && viewModel.Note.Length > 4096)
                controller.ModelState.AddModelError("Note", string.Format(Localizer.Loc.MaxLength, 4096));
        }
    }
}
