/*
 * Requires a selected company unit on a device create form and keys every error to
 * DeviceCreateData.SelectedCompanyUnitId, so it shows beside that field.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using LanreVex.BackOffice.Models;
    using System.Web.Mvc;

    public static class DeviceCreateViewModelValidatorExtension
    {
        public static void ValidateDeviceCreateInstance(this Controller controller, DeviceCreateViewModel viewModel)
        {
            // Missing nested data gets a fixed message and stops here, which keeps the next check
            // from dereferencing null.
            if (viewModel.DeviceCreateData == null)
            {
                controller.ModelState.AddModelError("DeviceCreateData.SelectedCompanyUnitId", "Invalid device data.");
                return;
            }

            if (string.IsNullOrEmpty(viewModel.DeviceCreateData.SelectedCompanyUnitId))
                controller.ModelState.AddModelError("DeviceCreateData.SelectedCompanyUnitId", Localizer.Loc.RequiredInput);
        }
    }
}
