/*
 * Holds the logo and two text lines for the document's top header.
 */
namespace LanreVex.BackOffice.Helpers.Print
{
    public class PrintDocumentTopHeader
    {
        public string Logo { get; set; }

        public string TextA { get; set; }

        public string TextB { get; set; }
    }
}
