/*
 * Validates a product create model by adding ModelState errors whose keys join the container name
 * and the field name with an underscore, such as ProductEditData_Id. A missing ProductEditData
 * records one generic error and stops, because every other rule reads from it. The remaining
 * checks cover required selections, length limits on the id and name, a tax group that is required
 * only for VAT obligees, and a lower bound on each optional weight.
 */
using System.Web.Mvc;

using LanreVex.BackOffice.Models;

using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    public static class ProductCreateViewModelValidatorExtension
    {
        public static void ValidateProductCreateInstance(this Controller controller, SetItemCreateViewModel viewModel)
        {
            //editdata
            if (viewModel.ProductEditData == null)
            {
                // The error is filed under the Name key so it has a field to attach to. The early
                // return keeps the checks below from dereferencing the null edit data.
                controller.ModelState.AddModelError($"{nameof(viewModel.ProductEditData)}_{nameof(viewModel.ProductEditData.Name)}", "Invalid product data.");
                return;
            }

            if (viewModel.ProductEditData.SelectedMeasurementUnitId == null)
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.ProductEditData)}_{nameof(viewModel.ProductEditData.SelectedMeasurementUnitId)}", Localizer.Loc.RequiredInput);
            }

            // A blank or whitespace id fails as required; otherwise an id longer than 16
            // characters fails, so at most one id error is added.
            if (string.IsNullOrWhiteSpace(viewModel.ProductEditData.Id))
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.ProductEditData)}_{nameof(viewModel.ProductEditData.Id)}", Localizer.Loc.RequiredInput);
            }
            else if (viewModel.ProductEditData.Id.Length > 16)
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.ProductEditData)}_{nameof(viewModel.ProductEditData.Id)}", string.Format(Localizer.Loc.MaxLength, 16));
            }
            // A null or empty name is accepted here; only names over 80 characters are rejected.
            if (!string.IsNullOrEmpty(viewModel.ProductEditData.Name) && viewModel.ProductEditData.Name.Length > 80)
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.ProductEditData)}_{nameof(viewModel.ProductEditData.Name)}", string.Format(Localizer.Loc.MaxLength, 80));
            }
            if(string.IsNullOrEmpty(viewModel.ProductEditData.SelectedProductTypeId))
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.ProductEditData)}_{nameof(viewModel.ProductEditData.SelectedProductTypeId)}", Localizer.Loc.RequiredInput);
            }

            // The tax group is required only when the product belongs to a VAT obligee; otherwise
            // an empty selection passes.
            if (string.IsNullOrEmpty(viewModel.ProductEditData.SelectedTaxGroupId) && viewModel.IsVATObligee)
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.ProductEditData)}_{nameof(viewModel.ProductEditData.SelectedTaxGroupId)}", Localizer.Loc.RequiredInput);
            }
            // Each weight is optional: null and 0 pass, and any other value below 0.001 fails. For
            // example, 0.0005 and -2 both get the minimum weight error, while 0.001 passes.
            if (viewModel.ProductEditData.CardboardWeight != null && viewModel.ProductEditData.CardboardWeight != 0 && viewModel.ProductEditData.CardboardWeight < 0.001m)
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.ProductEditData)}_{nameof(viewModel.ProductEditData.CardboardWeight)}", Localizer.Loc.MinWeight);
            }
            if (viewModel.ProductEditData.PlasticWeight != null && viewModel.ProductEditData.PlasticWeight != 0 && viewModel.ProductEditData.PlasticWeight < 0.001m)
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.ProductEditData)}_{nameof(viewModel.ProductEditData.PlasticWeight)}", Localizer.Loc.MinWeight);
            }
            if (viewModel.ProductEditData.GlassWeight != null && viewModel.ProductEditData.GlassWeight != 0 && viewModel.ProductEditData.GlassWeight < 0.001m)
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.ProductEditData)}_{nameof(viewModel.ProductEditData.GlassWeight)}", Localizer.Loc.MinWeight);
            }
            if (viewModel.ProductEditData.MetalWeight != null && viewModel.ProductEditData.MetalWeight != 0 && viewModel.ProductEditData.MetalWeight < 0.001m)
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.ProductEditData)}_{nameof(viewModel.ProductEditData.MetalWeight)}", Localizer.Loc.MinWeight);
            }
            if (viewModel.ProductEditData.WoodWeight != null && viewModel.ProductEditData.WoodWeight != 0 && viewModel.ProductEditData.WoodWeight < 0.001m)
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.ProductEditData)}_{nameof(viewModel.ProductEditData.WoodWeight)}", Localizer.Loc.MinWeight);
            }
            if (viewModel.ProductEditData.OtherWeight != null && viewModel.ProductEditData.OtherWeight != 0 && viewModel.ProductEditData.OtherWeight < 0.001m)
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.ProductEditData)}_{nameof(viewModel.ProductEditData.OtherWeight)}", Localizer.Loc.MinWeight);
            }
            // Gross and net weights follow the same rule as the material weights above. Each is
            // reported under its own key, so several weight errors can appear together.
            if (viewModel.ProductEditData.GrossWeight != null && viewModel.ProductEditData.GrossWeight != 0 && viewModel.ProductEditData.GrossWeight < 0.001m)
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.ProductEditData)}_{nameof(viewModel.ProductEditData.GrossWeight)}", Localizer.Loc.MinWeight);
            }
            if (viewModel.ProductEditData.NetWeight != null && viewModel.ProductEditData.NetWeight != 0 && viewModel.ProductEditData.NetWeight < 0.001m)
            {
                controller.ModelState.AddModelError($"{nameof(viewModel.ProductEditData)}_{nameof(viewModel.ProductEditData.NetWeight)}", Localizer.Loc.MinWeight);
            }
        }
    }
}
