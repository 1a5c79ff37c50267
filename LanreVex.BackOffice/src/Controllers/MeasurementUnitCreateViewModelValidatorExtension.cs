/*
 * Checks a measurement unit create model: Name must be non-blank and at most 40 characters, and Id
 * must be non-blank and at most 3, with errors put in ModelState under those keys.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using LanreVex.BackOffice.Models;

    using System.Web.Mvc;

    public static class MeasurementUnitCreateViewModelValidatorExtension
    {
        public static void ValidateMeasurementUnitCreateInstance(this Controller controller, MeasurementUnitCreateViewModel unit)
        {
            // A null model gets the localized invalid-data message under Name and stops.
            if (unit == null)
            {
                controller.ModelState.AddModelError("Name", Localizer.Loc.InvalidUnitData);
                return;
            }

            if (string.IsNullOrWhiteSpace(unit.Name))
            {
                controller.ModelState.AddModelError("Name", Localizer.Loc.RequiredInput);
            }
            else if (unit.Name.Length > 40)
            {
                controller.ModelState.AddModelError("Name", string.Format(Localizer.Loc.MaxLength, 40));
            }

            if (string.IsNullOrWhiteSpace(unit.Id))
            {
                controller.ModelState.AddModelError("Id", Localizer.Loc.RequiredInput);
                return;
            }
            // A 4-character Id fails this limit, while a blank Id gets only the required error
            // above.
            if (unit.Id.Length > 3)
            {
                controller.ModelState.AddModelError("Id", string.Format(Localizer.Loc.MaxLength, 3));
            }
        }
    }
}
