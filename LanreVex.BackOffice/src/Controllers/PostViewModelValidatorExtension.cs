/*
 * Checks a post create model: Id must be non-blank, and Name must be non-blank and at most 200
 * characters, with a localized error added under each failing key.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using LanreVex.BackOffice.Models;

    using System.Web.Mvc;

    public static class PostViewModelValidatorExtension
    {
        public static void ValidatePostCreateInstance(this Controller controller, PostCreateViewModel viewModel)
        {
            // Id has only a presence check here and no length limit.
            if (string.IsNullOrWhiteSpace(viewModel.Id))
                controller.ModelState.AddModelError("Id", Localizer.Loc.RequiredInput);

            if (string.IsNullOrWhiteSpace(viewModel.Name))
                controller.ModelState.AddModelError("Name", Localizer.Loc.RequiredInput);
            else if (viewModel.Name.Length > 200)
                controller.ModelState.AddModelError("Name", string.Format(Localizer.Loc.MaxLength, 200));
        }
    }
}
