/*
 * Builds a PDF with iTextSharp from a PrintDocumentData and from values the caller passes in.
 * GetPdfWriter must run first, because it creates and opens the Document that every Set and Add
 * method writes into, backed by the caller's MemoryStream. Callers then add the opening block with
 * SetFirstParagraph and tables with AddTableWithMultipleHeaders, and GetBytes returns the stream
 * contents. Form fields are drawn from repeated underscores built by MakeLine, and table cells
 * come from MultipleHeader items through GetHeaderCell and GetBodyCell.
 */
namespace LanreVex.BackOffice.Helpers.Print
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using iTextSharp.text.pdf.draw;

    public class PrintPnHrHelper
    {
        /// <summary>
        /// Fill character for blank fields; MakeLine repeats it to the required length.
        /// </summary>
        private const string UNDERLINE = "_";

        private readonly PrintDocumentData _data;
        private readonly float _textLeading = 1.3f;
        /// <summary>
        /// Leading multiplier for body-cell paragraphs: 1.0 places lines exactly one font size
        /// apart.
        /// </summary>
        private readonly float _textLeadingSmall = 1.0f;
        /// <summary>
        /// Helvetica with the CP1250 encoding, so Central European characters map correctly; 7.7pt
        /// is the body text size.
        /// </summary>
        public readonly Font _textFont = FontFactory.GetFont(FontFactory.HELVETICA, BaseFont.CP1250, 7.7f, iTextSharp.text.Font.NORMAL);
        private readonly Font _textFontBold = FontFactory.GetFont(FontFactory.HELVETICA, BaseFont.CP1250, 7.7f, iTextSharp.text.Font.BOLD);
        private readonly Font _mediumFont = FontFactory.GetFont(FontFactory.HELVETICA, BaseFont.CP1250, 11f, iTextSharp.text.Font.NORMAL);
        private readonly Font _mediumFontBold = FontFactory.GetFont(FontFactory.HELVETICA, BaseFont.CP1250, (float)11, iTextSharp.text.Font.BOLD);
        private readonly Font _largeFontBold = FontFactory.GetFont(FontFactory.HELVETICA, BaseFont.CP1250, 16f, iTextSharp.text.Font.BOLD);
        private IEnumerable<PrintDocumentTableHeader> _headers;

        public PrintPnHrHelper(PrintDocumentData data)
        {
            this._data = data;
        }

        /// <summary>
        /// Set by GetPdfWriter and null until then, so any method that adds content fails with a
        /// null reference if it runs before GetPdfWriter.
        /// </summary>
        public Document Document { get; set; }

        public PdfWriter GetPdfWriter(MemoryStream memoryStream)
        {
            this.Document = new Document();
            // SetMargins takes left, right, top and bottom in points, so the left margin is the
            // widest at 55.
            this.Document.SetMargins(55, 28, 22, 22);
            PdfWriter writer = PdfWriter.GetInstance(this.Document, memoryStream);
            // With CloseStream false, closing the writer leaves the MemoryStream open for the
            // caller to read.
            writer.CloseStream = false;
            // The Document is opened here because iText rejects Add calls on a document that is
            // not open.
            this.Document.Open();
            return writer;
        }

        /// <summary>
        /// Copies the stream into a new array first, so disposing the stream and closing the writer
        /// afterwards does not affect the returned bytes.
        /// </summary>
        public byte[] GetBytes(MemoryStream memoryStream, PdfWriter writer)
        {
            var bytes = memoryStream.ToArray();
            memoryStream.Position = 0;
            memoryStream.Dispose();
            writer.Close();
            return bytes;
        }

        /// <summary>
        /// Writes the opening block: a document-name title, a line holding two label and value
        /// pairs from headerdata[0..3], a description title, the fields from data, and a
        /// right-aligned row of 30 dots with headerdata[4] below it. headerdata needs at least five
        /// entries, or the indexing throws IndexOutOfRangeException.
        /// </summary>
        public void SetFirstParagraph(IEnumerable<KeyValuePair<string, string>> data, string[] headerdata)
        {
            this.SetTitle(_data.Descriptor?.DocumentName);

            // The VerticalPositionMark chunk works as a tab that pushes the text after it to the
            // right edge, so headerdata[2] and [3] sit opposite [0] and [1].
            var vpm = new Chunk(new VerticalPositionMark());

            var p1 = new Paragraph();
            p1.Add(new Phrase(headerdata[0], _textFont));
            p1.Add(SetHeaderUnderline(headerdata[1]));
            p1.Add(new Chunk(vpm));
            p1.Add(new Phrase(headerdata[2], _textFont));
            p1.Add(SetHeaderUnderline(headerdata[3]));
            this.Document.Add(p1);

            SetTitle(_data.Descriptor?.Description);

            // Chunks are added loose rather than inside a paragraph, so fields flow along the same
            // lines as " key " followed by the value or a blank line.
            foreach (var item in data)
            {
                this.Document.Add(new Chunk(string.Format(" {0} ", item.Key), _textFont));

                var chunk = this.SetLineOrUnderline(item.Value);

                this.Document.Add(chunk);
            }

            // The newline paragraph ends the inline run of fields and adds vertical space.
            this.Document.Add(new Paragraph("\n"));

            var paragraph = new Paragraph(this.MakeLine(".", 30));
            paragraph.Alignment = Element.ALIGN_RIGHT;
            this.Document.Add(paragraph);

            var paragraph2 = new Paragraph(headerdata[4], _textFont);
            // 2 is Element.ALIGN_RIGHT, matching the dotted row above.
            paragraph2.Alignment = 2;
            this.Document.Add(paragraph2);

            this.Document.Add(new Paragraph("\n"));
        }

        /// <summary>
        /// Adds a centred 11pt bold paragraph and then a blank paragraph, so even an empty name
        /// leaves a gap.
        /// </summary>
        public void SetTitle(string name)
        {
            var title = new Paragraph(name, _mediumFontBold);
            title.Alignment = Element.ALIGN_CENTER;
            this.Document.Add(title);

            this.Document.Add(new Paragraph("\n"));
        }

        /// <summary>
        /// Builds a form field: with no text, 20 underscores in the default font; with text, 5
        /// underscores and the text in bold, underlined 0.5pt thick at 1.5pt below the baseline,
        /// then 15 more underscores in the same font. Example: "Ann" gives "_____Ann" followed by
        /// 15 underscores.
        /// </summary>
        public Chunk SetLineOrUnderline(string text)
        {
            var chunk = new Chunk(MakeLine(UNDERLINE, 20));
            if (!string.IsNullOrEmpty(text))
            {
                chunk = new Chunk(string.Format("{0}{1}", this.MakeLine(UNDERLINE, 5), text), _textFontBold);
                chunk.SetUnderline(0.5f, -1.5f);
                chunk.Append(MakeLine(UNDERLINE, 15));
            }

            return chunk;
        }

        /// <summary>
        /// Follows the SetLineOrUnderline pattern with shorter padding, 2 underscores before the
        /// text and 8 after; the empty case is still 20 underscores.
        /// </summary>
        public Chunk SetHeaderUnderline(string text)
        {
            var chunk = new Chunk(MakeLine(UNDERLINE, 20));
            if (!string.IsNullOrEmpty(text))
            {
                chunk = new Chunk(string.Format("{0}{1}", this.MakeLine(UNDERLINE, 2), text), _textFontBold);
                chunk.SetUnderline(0.5f, -1.5f);
                chunk.Append(MakeLine(UNDERLINE, 8));
            }

            return chunk;
        }

        /// <summary>
        /// Builds the string by concatenation; any length below 2, including zero or a negative
        /// value, returns the character once. Example: MakeLine("_", 3) starts with "_" and appends
        /// it twice to give "___".
        /// </summary>
        public string MakeLine(string character, int length)
        {
            var amper = character;
            var text = character;
            for (int i = 1; i < length; i++)
            {
                text += amper;
            }

            return text;
        }

        /// <summary>
        /// With no text, returns a LineSeparator spanning 100 percent of the available width at a
        /// 1pt offset instead of underscores; with text, returns only the bold underlined text,
        /// without padding.
        /// </summary>
        public Chunk SetLineOrUnderline2(string text)
        {
            var chunk = new Chunk(new LineSeparator(0f, 100f, BaseColor.Black, Element.ALIGN_LEFT, 1));
            if (!string.IsNullOrEmpty(text))
            {
                chunk = new Chunk(text, _textFontBold);
                chunk.SetUnderline(0.5f, -1.5f);
            }

            return chunk;
        }

        public void AddTableWithMultipleHeaders(float[] cols, IEnumerable<MultipleHeader> multipleHeaders)
        {
            var pdfTable = this.GetMultipleHeaderTable(cols, multipleHeaders);
            this.Document.Add(pdfTable);
        }

        /// <summary>
        /// cols gives both the column count and the relative widths. Cells fill rows left to right
        /// in sequence order, so the Colspan and Rowspan of earlier items decide where later items
        /// land. Example: with cols {1,2,1}, a header with Colspan 3 followed by three body cells
        /// gives one full-width header row and one row of three cells.
        /// </summary>
        public PdfPTable GetMultipleHeaderTable(float[] cols, IEnumerable<MultipleHeader> multipleHeaders)
        {
            var pdfTable = new PdfPTable(cols);
            // The table spans the full width between the margins, so the values in cols act only
            // as proportions.
            pdfTable.WidthPercentage = 100f;

            foreach (var item in multipleHeaders)
            {
                if (item.IsHeaader)
                {
                    var cell = this.GetHeaderCell(item.Text, item.IsColored);
                    cell.Colspan = item.Colspan;
                    cell.Rowspan = item.Rowspan;
                    pdfTable.AddCell(cell);
                }
                else
                {
                    // The item's Font may be null, in which case GetBodyCell falls back to
                    // _textFont.
                    var cell = this.GetBodyCell(item.Text, item.HorizontalAlignment, item.BorderBottom, item.VerticalAlignment, item.MinimumHeight, item.Font);
                    cell.Colspan = item.Colspan;
                    cell.Rowspan = item.Rowspan;
                    pdfTable.AddCell(cell);
                }
            }

            return pdfTable;
        }

        /// <summary>
        /// Builds a bold centred cell at least 16pt high; isColored chooses a light gray background
        /// over white. Border is cleared first, and each side is turned back on because its width
        /// is set above zero.
        /// </summary>
        public PdfPCell GetHeaderCell(string name, bool isColored = true)
        {
            return new PdfPCell(new Paragraph(name, _textFontBold))
            {
                Border = Rectangle.NO_BORDER,
                BorderWidthTop = 0.2f,
                BorderWidthBottom = 0.2f,
                BorderWidthRight = 0.2f,
                BorderWidthLeft = 0.2f,
                BackgroundColor = isColored ? BaseColor.LightGray : BaseColor.White,
                HorizontalAlignment = Element.ALIGN_CENTER,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                MinimumHeight = 16
            };
        }

        /// <summary>
        /// The text goes in through AddElement, which puts the cell in composite mode; there the
        /// paragraph's own Alignment governs horizontal placement, so it is set to
        /// horizontalAlignment as well as the cell's alignment. Setting the bottom width to 0 when
        /// borderBottom is false turns that side off.
        /// </summary>
        public PdfPCell GetBodyCell(string text, int horizontalAlignment = Element.ALIGN_CENTER, bool borderBottom = true, int verticalAligment = Element.ALIGN_MIDDLE, int minHeight = 20, Font font = null)
        {
            var cell = new PdfPCell
            {
                Border = Rectangle.NO_BORDER,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = verticalAligment,
                PaddingTop = 1.0f,
                PaddingBottom = 3.0f,
                BorderWidthTop = 0.2f,
                BorderWidthBottom = borderBottom ? 0.2f : 0,
                BorderWidthRight = 0.2f,
                BorderWidthLeft = 0.2f,
                MinimumHeight = minHeight
            };

            var paragraph = new Paragraph(text, font ?? _textFont);
            paragraph.MultipliedLeading = _textLeadingSmall;
            paragraph.Alignment = horizontalAlignment;
            cell.AddElement(paragraph);
            return cell;
        }
    }
}
