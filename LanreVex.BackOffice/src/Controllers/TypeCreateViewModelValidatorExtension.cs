/*
 * Checks a product type create model: Name must be non-blank and at most 100 characters, Id
 * non-blank and at most 3, and Type non-blank. A null model gets one fixed error under Name.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using LanreVex.BackOffice.Models;

    using System.Web.Mvc;

    public static class TypeCreateViewModelValidatorExtension
    {
        public static void ValidateProductTypeCreateInstance(this Controller controller, SetItemTypeCreateModel type)
        {
            if (type == null)
            {
                controller.ModelState.AddModelError("Name", "Invalid type data");
                return;
            }

            // The checks for each field are independent, so one call may report Name, Id and Type
            // errors together.
            if (string.IsNullOrWhiteSpace(type.Name))
            {
                controller.ModelState.AddModelError("Name", Localizer.Loc.RequiredInput);
            }
            else if (type.Name.Length > 100)
            {
                controller.ModelState.AddModelError("Name", string.Format(Localizer.Loc.MaxLength, 100));
            }

            // A blank Id skips the length check, while 'ABCD' fails it against the 3-character
            // limit.
            if (string.IsNullOrWhiteSpace(type.Id))
            {
                controller.ModelState.AddModelError("Id", Localizer.Loc.RequiredInput);
            }
            else if (type.Id.Length > 3)
            {
                controller.ModelState.AddModelError("Id", string.Format(Localizer.Loc.MaxLength, 3));
            }

            if (string.IsNullOrWhiteSpace(type.Type))
            {
                controller.ModelState.AddModelError("Type", Localizer.Loc.RequiredInput);
            }
        }
    }
}
