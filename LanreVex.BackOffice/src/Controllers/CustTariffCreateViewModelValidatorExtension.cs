/*
 * Requires a customer tariff code of at most 12 characters and a unit on the form, with errors
 * keyed by property name.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using LanreVex.BackOffice.Models;

    using System.Web.Mvc;

    public static class CustTariffCreateViewModelValidatorExtension
    {
        public static void ValidateCustTariffCreateInstance(this Controller controller, CustTariffViewModel viewModel)
        {
            // The length limit is tested only for a code that is present, so an empty code yields
            // a single required error.
            if (string.IsNullOrEmpty(viewModel.CustTariff))
                controller.ModelState.AddModelError("CustTariff", Localizer.Loc.RequiredInput);
            else if (viewModel.CustTariff.Length > 12)
                controller.ModelState.AddModelError("CustTariff", string.Format(Localizer.Loc.MaxLength, 12));

            if (string.IsNullOrEmpty(viewModel.Unit))
                controller.ModelState.AddModelError("Unit", Localizer.Loc.RequiredInput);
        }
    }

}
