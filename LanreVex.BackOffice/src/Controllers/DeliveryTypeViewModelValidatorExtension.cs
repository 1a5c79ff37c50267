/*
 * Validates a delivery type and records localized errors in ModelState. A null model gets one
 * generic error and stops. A blank Delivery is required, and a non-blank one may hold at most two
 * characters.
 */
using System.Web.Mvc;
using LanreVex_Data.Localizations;
using LanreVex.BackOffice.Models;

namespace LanreVex.BackOffice.Controllers
{
    public static class DeliveryTypeViewModelValidatorExtension
    {
        public static void ValidateDeliveryTypeCreateInstance(this Controller controller, DeliveryTypeViewModel viewModel)
        {
            if (viewModel == null)
            {
                controller.ModelState.AddModelError("Name", "Invalid text data.");
                // Returning here keeps the later checks from reading a field of a null model.
                return;
            }

            if (string.IsNullOrWhiteSpace(viewModel.Delivery))
            {
                controller.ModelState.AddModelError("Delivery", Localizer.Loc.RequiredInput);
            }
            else
            {
                // Length counts every character, spaces included, so " A" (2) passes and "ABC" (3)
                // fails.
                if (viewModel.Delivery.Length > 2)
                    controller.ModelState.AddModelError("Delivery", string.Format(Localizer.Loc.MaxLength, 2));
            }
        }
    }
}
