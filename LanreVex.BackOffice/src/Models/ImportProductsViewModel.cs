/*
 * Holds a single flag telling whether an import file was uploaded, false by default.
 */
namespace LanreVex.BackOffice.Models
{
    public class ImportProductsViewModel
    {
        public bool IsImportFileUploaded { get; set; }
    }
}
