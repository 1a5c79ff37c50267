/*
 * Checks a product category create model and adds localized errors to ModelState under Name and
 * Id; a null model gets one fixed error under Name and nothing else is read.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using LanreVex.BackOffice.Models;
    using System.Web.Mvc;

    public static class CategoryCreateViewModelValidatorExtension
    {
        public static void ValidateProductCategoryCreateInstance(this Controller controller, SetItemCategoryCreateModel category)
        {
            if (category == null)
            {
                controller.ModelState.AddModelError("Name", "Invalid category data");
                return;
            }

            // Name is checked before Id so both can be reported in one pass. A whitespace-only
            // name counts as missing, and the 200-character limit applies only to a name that is
            // present.
            if (string.IsNullOrWhiteSpace(category.Name))
            {
                controller.ModelState.AddModelError("Name", Localizer.Loc.RequiredInput);
            }
            else if (category.Name.Length > 200)
            {
                controller.ModelState.AddModelError("Name", string.Format(Localizer.Loc.MaxLength, 200));
            }

            if (string.IsNullOrWhiteSpace(category.Id))
            {
                controller.ModelState.AddModelError("Id", Localizer.Loc.RequiredInput);
                return;
            }

            if (category.Id.Length > 200)
            {
                controller.ModelState.AddModelError("Id", string.Format(Localizer.Loc.MaxLength, 200));
            }
        }
    }
}
