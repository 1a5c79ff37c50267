/*
 * Checks a request to create a new order document, which needs a non-blank DocumentAcKey and
 * DocType, and adds a localized required error to ModelState for each one that is null, empty or
 * whitespace.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using LanreVex.WebApi.Contracts;
    using System.Web.Mvc;

    public static class OrderCreateDocumentModelValidatorExtension
    {
        public static void ValidateOrderNewDocumentInstance(this Controller controller, OrderCreateNewDocumentRequest viewModel)
        {
            // Both checks run, so a request missing both fields gets two errors.
            if (string.IsNullOrWhiteSpace(viewModel.DocumentAcKey))
            {
                controller.ModelState.AddModelError("DocumentAcKey", Localizer.Loc.RequiredInput);
            }

            if (string.IsNullOrWhiteSpace(viewModel.DocType))
            {
                controller.ModelState.AddModelError("DocType", Localizer.Loc.RequiredInput);
            }
            var crd = viewModel.CreateDate;
            var inv = viewModel.InvoiceDate;
            var txd = viewModel.TaxDate;
        }
    }
}
