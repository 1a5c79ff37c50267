/*
 * Validates an education entry and keys each error with the "Education." prefix. Worker and
 * function knowledge must be non-blank and a start date is required. The description is capped at
 * 4000 characters, and the end date may not fall before the start.
 */
using System;
using System.Web.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    public static class EducationModelValidatorExtension
    {
        public static void ValidateEducationCreateInstance(this Controller controller, Education viewModel)
        {
            if (string.IsNullOrWhiteSpace(viewModel.FuncKnow))
            {
                controller.ModelState.AddModelError("Education.FuncKnowValue", Localizer.Loc.RequiredInput);
            }

            if (string.IsNullOrWhiteSpace(viewModel.Worker))
            {
                controller.ModelState.AddModelError("Education.Worker", Localizer.Loc.RequiredInput);
            }

            if (viewModel.DateStart == null)
            {
                controller.ModelState.AddModelError("Education.DateStart", Localizer.Loc.RequiredInput);
            }

            // Whitespace-only text passes, but otherwise the untrimmed length counts, so 3990
            // characters plus 20 trailing spaces fail.
            if (!string.IsNullOrEmpty(viewModel.Description?.Trim()) && viewModel.Description.Length > 4000)
            {
                controller.ModelState.AddModelError("Education.Description",
                    string.Format(Localizer.Loc.MaxLength, 4000));
            }

            if (viewModel.DateEnd != null)
            {
                // DateTime.CompareTo gives -1 only when the end is earlier, so equal dates pass.
                // Without a start date this check is skipped, since the start error is already
                // recorded.
                if (viewModel.DateStart != null && ((DateTime)viewModel.DateEnd).CompareTo((DateTime)viewModel.DateStart) == -1)
                {
                    controller.ModelState.AddModelError("Education.DateEnd",
                        Localizer.Loc.DateStartGreaterThanDateEnd);
                }
            }
        }
    }
}
