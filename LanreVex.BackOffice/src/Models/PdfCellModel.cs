/*
 * A Text and Value string pair for one PDF cell.
 */
namespace LanreVex.BackOffice.Models
{
    public class PdfCellModel
    {
        public string Text { get; set; }
        public string Value { get; set; }
    }
}
