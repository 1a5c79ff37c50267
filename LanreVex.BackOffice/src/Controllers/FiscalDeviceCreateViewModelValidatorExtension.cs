/*
 * Requires AcDeviceId and AcDeviceName on a fiscal device form, adding a localized required error
 * under each one that is null or empty.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using LanreVex.BackOffice.Models;

    using System.Web.Mvc;

    public static class FiscalDeviceCreateViewModelValidatorExtension
    {
        public static void ValidateFiscalDeviceCreateInstance(this Controller controller, FiscalDeviceViewModel viewModel)
        {
            // Whitespace alone passes these checks.
            if (string.IsNullOrEmpty(viewModel.AcDeviceId))
                controller.ModelState.AddModelError("AcDeviceId", Localizer.Loc.RequiredInput);

            if (string.IsNullOrEmpty(viewModel.AcDeviceName))
                controller.ModelState.AddModelError("AcDeviceName", Localizer.Loc.RequiredInput);
        }
    }
}
