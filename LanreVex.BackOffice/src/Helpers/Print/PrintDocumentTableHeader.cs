/*
 * Describes one column header by name, format string, width and alignment; IsColored defaults to
 * true, as GetHeaderCell's isColored does.
 */
namespace LanreVex.BackOffice.Helpers.Print
{
    public class PrintDocumentTableHeader
    {
        public PrintDocumentTableHeader()
        {
            this.IsColored = true;
        }

        public string Name { get; set; }

        public string Format { get; set; }

        public float Width { get; set; }

        public bool IsRightAlligned { get; set; }

        public bool IsColored { get; set; }
    }
}
