/*
 * Holds a name and description pair for a note; the title defaults to bold and Width defaults to
 * 4.
 */
namespace LanreVex.BackOffice.Helpers.Print
{
    public class PrintDocumentNote
    {
        public PrintDocumentNote()
        {
            this.TitleBold = true;
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool TitleBold { get; set; }

        public float Width { get; set; } = 4.0f;
    }
}
