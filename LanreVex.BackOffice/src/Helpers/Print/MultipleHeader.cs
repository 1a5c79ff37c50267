/*
 * Holds one cell for GetMultipleHeaderTable: header cells use only Text, IsColored and the spans,
 * while body cells use the remaining fields.
 */
namespace LanreVex.BackOffice.Helpers.Print
{
    using iTextSharp.text;

    public class MultipleHeader
    {
        public string Text { get; set; }

        public bool IsHeaader { get; set; }

        public bool IsColored { get; set; }

        public int Colspan { get; set; }

        public int Rowspan { get; set; }

        public bool BorderBottom { get; set; }

        public int HorizontalAlignment { get; set; }

        public int VerticalAlignment { get; set; }

        public int MinimumHeight { get; set; }

        public Font Font { get; set; }
    }
}
