/*
 * Checks a document text create model field by field, adding localized ModelState errors for Id
 * (at most 4 characters), Name (at most 200) and Description (at most 100). Each of these fields
 * must also be non-blank.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex.BackOffice.Models;
    using LanreVex_Data.Localizations;
    using System.Web.Mvc;

    public static class DocTextViewModelValidatorExtension
    {
        public static void ValidateDocTextCreateInstance(this Controller controller, DocTextViewModel viewModel)
        {
            // A null model records one fixed error under Name and stops before any property is
            // read.
            if (viewModel == null)
            {
                controller.ModelState.AddModelError("Name", "Invalid text data.");
                return;
            }

            // Blank means null, empty or whitespace. The max-length branch runs only for a
            // non-blank value, so a field never gets both errors.
            if (string.IsNullOrWhiteSpace(viewModel.Id))
            {
                controller.ModelState.AddModelError("Id", Localizer.Loc.RequiredInput);
            }
            else if (viewModel.Id.Length > 4)
            {
                controller.ModelState.AddModelError("Id", string.Format(Localizer.Loc.MaxLength, 4));
            }

            if (string.IsNullOrWhiteSpace(viewModel.Name))
            {
                controller.ModelState.AddModelError("Name", Localizer.Loc.RequiredInput);
            }
            else if (viewModel.Name.Length > 200)
            {
                controller.ModelState.AddModelError("Name", string.Format(Localizer.Loc.MaxLength, 200));
            }

            if (string.IsNullOrWhiteSpace(viewModel.Description))
            {
                controller.ModelState.AddModelError("Description", Localizer.Loc.RequiredInput);
                return;
            }
            // A 101-character description fails here.
            if (viewModel.Description.Length > 100)
            {
                controller.ModelState.AddModelError("Description", string.Format(Localizer.Loc.MaxLength, 100));
            }
        }
    }
}
