/*
 * Requires a create document type on a commission check request, adding a localized error under
 * CreateDocType when it is null or empty.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using LanreVex.WebApi.Contracts;
    using System.Web.Mvc;

    public static class CommissionViewModelValidatorExtension
    {
        public static void ValidateCommissionInstance(this Controller controller, CommissionCheckData viewModel)
        {
            var dateFrom = viewModel.DateFrom;
            var dateTo = viewModel.DateTo;
            var createDate = viewModel.CreateDate;

            // An empty string fails the same way as null, but whitespace alone passes.
            if (string.IsNullOrEmpty(viewModel.CreateDocType))
                controller.ModelState.AddModelError("CreateDocType", Localizer.Loc.RequiredInput);
        }
    }
}
