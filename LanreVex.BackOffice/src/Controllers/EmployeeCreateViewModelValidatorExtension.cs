/*
 * Checks an employee create model. RegNo (at most 13 characters) and Worker (at most 30) are
 * required, and Begin is also required when the current user's license type is CM. A null model
 * gets one fixed error under Id.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using static LanreVex.BackOffice.Enums.LicenseTypes;
    using LanreVex.BackOffice.Models;

    using System.Web.Mvc;

    public static class EmployeeCreateViewModelValidatorExtension
    {
        public static void ValidateEmployeeCreateInstance(this Controller controller, EmployeeCreateViewModel viewModel)
        {
            if (viewModel == null)
            {
                controller.ModelState.AddModelError("Id", "Invalid employee data.");
                return;
            }

            if (string.IsNullOrEmpty(viewModel.RegNo))
                controller.ModelState.AddModelError("RegNo", Localizer.Loc.RequiredInput);

            if (string.IsNullOrEmpty(viewModel.Worker))
                controller.ModelState.AddModelError("Worker", Localizer.Loc.RequiredInput);

            // The length checks guard against null themselves, so an empty field gets only the
            // required error, while a 14-character RegNo gets only the max-length one.
            if (!string.IsNullOrEmpty(viewModel.RegNo) && viewModel.RegNo.Length > 13)
                controller.ModelState.AddModelError("RegNo", string.Format(Localizer.Loc.MaxLength, 13));

            if (!string.IsNullOrEmpty(viewModel.Worker) && viewModel.Worker.Length > 30)
                controller.ModelState.AddModelError("Worker", string.Format(Localizer.Loc.MaxLength, 30));

            if (CurrentUser.LicenseType() == LicenseType.CM)
            {
                if (!viewModel.Begin.HasValue)
                    controller.ModelState.AddModelError("Begin", Localizer.Loc.RequiredInput);
            }
        }
    }
}
