/*
 * Checks a document create model in two separate passes, one for header fields and one for
 * obligatory metadata entries, each adding errors to ModelState; a caller that needs all errors
 * must call both.
 */
namespace LanreVex.BackOffice.Controllers
{
    using SELTATIX.Contracts.Enums;
    using LanreVex_Data.Localizations;
    using LanreVex.BackOffice.Models;
    using System.Web.Mvc;

    public static class DocumentCreateViewModelValidatorExtension
    {
        public static void ValidateCreateInstance(this Controller controller, DocumentCreateDataModel document)
        {
            // A read-only document gets a model-wide error under the empty key, which is not tied
            // to any field.
            if (document.IsReadonly)
                controller.ModelState.AddModelError(string.Empty, Localizer.Loc.SaveThisDocumentNoPermission);

            if (document.ClassificationId == default(int))
                controller.ModelState.AddModelError("ClassificationId", Localizer.Loc.RequiredInput);

            // PartnerId is required only when metadata is null or empty.
            if (document.Metadata == null || document.Metadata.Count == 0)
                if (string.IsNullOrEmpty(document.PartnerId))
                    controller.ModelState.AddModelError("PartnerId", Localizer.Loc.RequiredInput);
        }

        public static void ValidateMetaData(this Controller controller, DocumentCreateDataModel document)
        {
            if (document.Metadata != null)
            {
                for (int i = 0; i < document.Metadata.Count; i++)
                {
                    // Errors are keyed by index, such as Document.Metadata[2] for the third entry.
                    if (document.Metadata[i].Obligatory
                        && string.IsNullOrEmpty(document.Metadata[i].Value))
                        controller.ModelState.AddModelError($"Document.Metadata[{i}]", Localizer.Loc.RequiredInput);
                }
            }
        }
    }
}
