/*
 * Checks a document type create model. Id must be 3 to 4 characters, and FiscalDevice is checked
 * only under certain user localizations read from CurrentUser. Errors go to ModelState under the
 * property names.
 */
using SELTATIX.Contracts.Enums;
using LanreVex_Data.Localizations;
using LanreVex.BackOffice.Models;
using System.Text.RegularExpressions;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    public static class DocumentTypeCreateViewModelValidatorExtension
    {
        public static void ValidateDocumentTypeCreateInstance(this Controller controller, DocTypeCreateViewModel viewModel)
        {
            if (string.IsNullOrEmpty(viewModel.Id))
                controller.ModelState.AddModelError("Id", Localizer.Loc.RequiredInput);
            else
            {
                // Both bounds are tested separately, so a 2-character Id gets only the min-length
                // error and a 5-character Id only the max-length one.
                if (viewModel.Id.Length < 3)
                    controller.ModelState.AddModelError("Id", string.Format(Localizer.Loc.MinLength, 3));
                if (viewModel.Id.Length > 4)
                    controller.ModelState.AddModelError("Id", string.Format(Localizer.Loc.MaxLength, 4));
            }

            // Under Cyrillic the trimmed value must not begin with 0. For example, ' 0A1' fails
            // here and, because of its space, also fails the letters-and-digits pattern below,
            // giving two FiscalDevice errors.
            if (CurrentUser.Localization == Localization.Code.Cyrillic
                && !string.IsNullOrEmpty(viewModel.FiscalDevice)
                && viewModel.FiscalDevice.Trim().Length > 0 && viewModel.FiscalDevice.Trim()[0] == '0')
            {
                controller.ModelState.AddModelError("FiscalDevice", string.Format(Localizer.Loc.CannotStartWith, "0"));
            }

            if (CurrentUser.Localization == Localization.Code.EN || CurrentUser.Localization == Localization.Code.Cyrillic)
            {
                if (!string.IsNullOrEmpty(viewModel.FiscalDevice))
                {
                    var match = Regex.IsMatch(viewModel.FiscalDevice, "^[a-zA-Z0-9]+$");
                    if (!match)
                        controller.ModelState.AddModelError("FiscalDevice", Localizer.Loc.CanContainOnlyLettersAndNumbers);
                }
            }
        }
    }
}
