/*
 * Validates a subject create model by adding ModelState errors keyed as SubjectEditData_ plus the
 * field name. A null SubjectEditData gets one generic error and ends the check. The Id and Name
 * have length limits and a country is always required. The registration number and JBKJS rules
 * apply only when the current user's database localization is ME.
 */
using System.Web.Mvc;

using LanreVex.BackOffice.Models;

using Code = SELTATIX.Contracts.Enums.Localization.Code;

using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    public static class SubjectCreateViewModelValidatorExtension
    {
        public static void ValidateSubjectCreateInstance(this Controller controller, SubjectCreateViewModel viewModel)
        {
            //editdata
            if (viewModel.SubjectEditData == null)
            {
                // Returning here keeps the later checks from reading the null edit data; the error
                // is filed under the Name key.
                controller.ModelState.AddModelError($"{nameof(viewModel.SubjectEditData)}_{nameof(viewModel.SubjectEditData.Name)}", "Invalid subject data.");
                return;
            }

            if (string.IsNullOrWhiteSpace(viewModel.SubjectEditData.Id))
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.SubjectEditData)}_{nameof(viewModel.SubjectEditData.Id)}", Localizer.Loc.RequiredInput);
            }
            else if (viewModel.SubjectEditData.Id.Length > 30)
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.SubjectEditData)}_{nameof(viewModel.SubjectEditData.Id)}", string.Format(Localizer.Loc.MaxLength, 30));
            }
            // A null name passes; only names over 255 characters fail.
            if (viewModel.SubjectEditData.Name != null && viewModel.SubjectEditData.Name.Length > 255)
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.SubjectEditData)}_{nameof(viewModel.SubjectEditData.Name)}", string.Format(Localizer.Loc.MaxLength, 255));
            }

            // For ME buyers whose WayOfSale is not I, including a null WayOfSale, RegNo is
            // required and its trimmed length must be 8 or 13. For example, 12345678 passes and a
            // 10-character value fails.
            if (CurrentUser.DatabaseLocalization == Code.ME && viewModel.SubjectEditData.WayOfSale != "I" && viewModel.SubjectEditData.IsBuyer)
            {
                if (string.IsNullOrEmpty(viewModel.SubjectEditData.RegNo))
                {
                    controller.ModelState.AddModelError($"{nameof(viewModel.SubjectEditData)}_{nameof(viewModel.SubjectEditData.RegNo)}", Localizer.Loc.RequiredInput);
                }
                else if (viewModel.SubjectEditData.RegNo.Trim().Length != 8 && viewModel.SubjectEditData.RegNo.Trim().Length != 13)
                {
                    controller.ModelState.AddModelError($"{nameof(viewModel.SubjectEditData)}_{nameof(viewModel.SubjectEditData.RegNo)}", Localizer.Loc.PIBLengthValidationErrorCG);
                }
            }
            else if (CurrentUser.DatabaseLocalization == Code.ME && viewModel.SubjectEditData.WayOfSale == "I" && viewModel.SubjectEditData.IsBuyer && !string.IsNullOrEmpty(viewModel.SubjectEditData.RegNo) && viewModel.SubjectEditData.RegNo.Trim().Length > 15)
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.SubjectEditData)}_{nameof(viewModel.SubjectEditData.RegNo)}", string.Format(Localizer.Loc.MaxLength, 15));
            }

            if (string.IsNullOrEmpty(viewModel.SubjectEditData.SelectedCountryId))
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.SubjectEditData)}_{nameof(viewModel.SubjectEditData.SelectedCountryId)}", Localizer.Loc.RequiredInput);
            }

            // JBKJS is optional and limited to 5 characters after trimming, so ' 12345 ' passes;
            // the check applies only under ME database localization.
            if (CurrentUser.DatabaseLocalization == Code.ME && !string.IsNullOrEmpty(viewModel.SubjectEditData.JBKJS) && viewModel.SubjectEditData.JBKJS.Trim().Length > 5)
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.SubjectEditData)}_{nameof(viewModel.SubjectEditData.JBKJS)}", string.Format(Localizer.Loc.MaxLength, 5));
            }
        }
    }
}
