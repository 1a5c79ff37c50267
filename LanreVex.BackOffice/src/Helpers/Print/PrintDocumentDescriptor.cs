/*
 * Describes the title area of a printed report: module banner, document name, description, output
 * format, and how wide the module column is.
 */
namespace LanreVex.BackOffice.Helpers.Print
{
    public class PrintDocumentDescriptor
    {
        public string ModuleName { get; set; }

        public string DocumentName { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Relative width, out of 10, of the left header column; PrintHelper splits the row as [4,
        /// 6] by default.
        /// </summary>
        public float ModuleLineWidth { get; set; } = 4;

        public string Format { get; set; } = "pdf";
        public bool ShowModuleName { get; set; }

        public PrintDocumentDescriptor()
        {
            ShowModuleName = true;
        }
    }
}
