/*
 * Validates a tax model's VAT code under the "VATCode" key. A blank code is reported as required,
 * and a non-blank code longer than two characters gets a max-length error.
 */
using System.Web.Mvc;
using LanreVex_Data.Localizations;
using LanreVex.BackOffice.Models;

namespace LanreVex.BackOffice.Controllers
{
    public static class TaxModelValidatorExtension
    {
        public static void ValidateTaxCreateInstance(this Controller controller, TaxCreateViewModel viewModel)
        {
            if (string.IsNullOrWhiteSpace(viewModel.VATCode))
            {
                controller.ModelState.AddModelError("VATCode", Localizer.Loc.RequiredInput);
            }
            else
            {
                // The else keeps a blank code from also getting the length error.
                if (viewModel.VATCode.Length > 2)
                    controller.ModelState.AddModelError("VATCode", string.Format(Localizer.Loc.MaxLength, 2));
            }
        }
    }
}
