/*
 * Checks an advance payment request created from a modal. A missing date or pre-VAT date, an empty
 * document type or identifier, and a percent outside 0 to 100 each add a localized error to the
 * controller's ModelState under the field's name. Every check runs, so several errors can be
 * recorded together.
 */
using LanreVex.WebApi.Contracts;
using LanreVex_Data.Localizations;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Controllers
{
    public static class AdvancePaymentCreateFromModalViewModelValidatorExtension
    {
        public static void ValidateAdvancePaymentModalCreateInstance(this Controller controller,
            AdvancePaymentCreateRequest viewModel)
        {
            if (viewModel.Date == null)
                controller.ModelState.AddModelError("Date", Localizer.Loc.RequiredInput);

            if (viewModel.DateBeforeVAT == null)
                controller.ModelState.AddModelError("DateBeforeVAT", Localizer.Loc.RequiredInput);

            if (string.IsNullOrEmpty(viewModel.DocType))
                controller.ModelState.AddModelError("DocType", Localizer.Loc.RequiredInput);

            if (string.IsNullOrEmpty(viewModel.Ident))
                controller.ModelState.AddModelError("Ident", Localizer.Loc.RequiredInput);

            // Both ends are allowed: 0 and 100 pass, while -1 or 101 add the percent error.
            if (viewModel.Percent > 100 || viewModel.Percent < 0)
                controller.ModelState.AddModelError("Percent", Localizer.Loc.AdvancePaymentPercentValidation);
        }
    }
}
