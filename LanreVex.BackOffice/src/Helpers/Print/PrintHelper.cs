/*
 * Builds a PDF report with iTextSharp from a PrintDocumentData object. GetPdfBytes opens a
 * Document on a memory stream, then adds, in order: an optional logo and text block, optional left
 * and right sub-header notes, the title header with notes, the data table, signature slots, and an
 * optional comment. It then returns the stream's bytes. Data tables take their column widths from
 * the header list. Each cell's alignment comes from the header in the same position, read through
 * _headers, which GetPdfBytes or AddTable must set first. The public Add and Set methods write
 * into the Document property, so a caller that uses them directly needs GetPdfWriter to create it
 * and GetBytes to read the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LanreVex.BackOffice.Helpers.Print
{
    public class PrintHelper
    {
        private readonly PrintDocumentData _data;
        
        /// <summary>
        /// Header list used by GetHeader for per-column alignment; it is replaced by AddTable, so
        /// it follows the most recent table.
        /// </summary>
        private IEnumerable<PrintDocumentTableHeader> _headers;

        
        public Document Document { get; set; }

        private readonly float _textLeading = 1.3f;
        private readonly float _textLeadingSmall = 1f;
        private readonly Font _textFontSmall = FontHelper.GetUnicodeFont(6.5f);
        private readonly Font _textFont = FontHelper.GetUnicodeFont(7.7f);
        private readonly Font _textFontBold = FontHelper.GetUnicodeFont(7.7f, Font.BOLD);
        private readonly Font _mediumFont = FontHelper.GetUnicodeFont(11f);
        private readonly Font _mediumFontBold = FontHelper.GetUnicodeFont(11f, Font.BOLD);
        private readonly Font _largeFontBold = FontHelper.GetUnicodeFont(16f, Font.BOLD);
        private readonly Font _whiteFont = FontHelper.GetUnicodeFont(7f, Font.NORMAL, true);

        public PrintHelper(PrintDocumentData data)
        {
            this._data = data;
        }

        public static byte[] GetPrintedData(PrintDocumentData data)
        {
            var printHelper = new PrintHelper(data);
            return printHelper.GetPdfBytes();
        }

        /// <summary>
        /// Entry point for callers that compose the document themselves through the public Add and
        /// Set methods. It must be called before any of them, because they all add to Document.
        /// </summary>
        public PdfWriter GetPdfWriter(MemoryStream memoryStream)
        {
            Document = new Document();
            // Margins are left 55, right 28, top 22, bottom 22 points, matching GetPdfBytes.
            Document.SetMargins(55, 28, 22, 22);

            var pw = PdfWriter.GetInstance(Document, memoryStream);
            // Keeps the memory stream open after the writer closes, so its bytes can still be
            // read.
            pw.CloseStream = false;

            Document.Open();

            return pw;
        }

        public byte[] GetBytes(MemoryStream memoryStream, PdfWriter writer)
        {
            var bytes = memoryStream.ToArray();
            memoryStream.Position = 0;
            memoryStream.Dispose();

            writer.Close();

            return bytes;
        }

        public byte[] GetPdfBytes()
        {
            using (var memoryStream = new MemoryStream())
            {
                Document = new Document();
                Document.SetMargins(55, 28, 22, 22);
                
                // Must be set before SetDataTable, because every column alignment lookup iterates
                // _headers.
                _headers = _data.Table.Headers;

                var pw = PdfWriter.GetInstance(Document, memoryStream);
                pw.CloseStream = false;

                Document.Open();

                if (_data.ShowTopHeader)
                {
                    GenerateTopInfo();
                }

                if (_data.ShowLeftSubHeader || _data.ShowRightSubHeader)
                {
                    GenerateSubHeader();
                }

                SetHeader();
                SetDataTable();
                SetSignatures();

                if (!string.IsNullOrEmpty(_data.Comment))
                {
                    SetComment();
                }

                // Closing the document writes the rest of the PDF into the stream, so ToArray must
                // come after this call.
                Document.Close();
                var bytes = memoryStream.ToArray();
                memoryStream.Position = 0;
                memoryStream.Dispose();

                pw.Close();

                return bytes;
            }
        }


        public void SetHeader()
        {
            var columLineWidth = _data.Descriptor.ModuleLineWidth;

            // Column widths are relative; a ModuleLineWidth of 4 gives [4, 6], meaning 40% and 60%
            // of the page width.
            var table = new PdfPTable(new[] { columLineWidth, 10 - columLineWidth }) { WidthPercentage = 100 };
            
            // Without a module name nothing but the notes cell goes into the two-column table, so
            // the notes take the first column and CompleteRow fills the second with a borderless
            // cell.
            if (!_data.Descriptor.ShowModuleName)
            {
                AddTitleWithLine(_data.Descriptor?.DocumentName);
            }
            else
            {
                // With a module name the cells fill row one with the banner and a ruled blank
                // cell, then row two with the document name on the left and the notes on the
                // right.
                SetModuleName(table);
                SetDocumentName(table);
            }

            SetDocumentNotes(table, _data.Notes);
            table.DefaultCell.Border = 0;
            table.CompleteRow();

            Document.Add(table);
        }

        /// <summary>
        /// Adds two cells: an uppercase module name on a black band with top and bottom borders,
        /// and an empty cell whose 1pt top border continues the rule across the rest of the row.
        /// </summary>
        public void SetModuleName(PdfPTable table)
        {
            var moduleNameCell = new PdfPCell
            {
                HorizontalAlignment = 0,
                BackgroundColor = BaseColor.Black,
                Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER,
                Phrase = new Phrase(_data.Descriptor?.ModuleName.ToUpperInvariant(), _whiteFont)
            };
            
            table.AddCell(moduleNameCell);
            table.AddCell(new PdfPCell { HorizontalAlignment = 0, Border = 0, BorderWidthTop = 1f });
        }

        private void SetDocumentName(PdfPTable table)
        {
            // Leading of 10. The name is set in 16pt bold, and the description in 11pt follows
            // after two line breaks.
            var paragraph = new Paragraph(10)
            {
                new Phrase(_data.Descriptor?.DocumentName, _largeFontBold),
                new Phrase(Environment.NewLine + Environment.NewLine + _data.Descriptor?.Description, _mediumFont)
            };

            var cell = new PdfPCell { Border = 0, PaddingTop = 10 };
            cell.AddElement(paragraph);
            table.AddCell(cell);
        }

        /// <summary>
        /// Wraps all notes in a one-column table inside a single borderless cell. With null or no
        /// notes, an empty nested table is still added, so the parent row keeps its expected cell
        /// count.
        /// </summary>
        private void SetDocumentNotes(PdfPTable table, IEnumerable<PrintDocumentNote> notesList)
        {
            var notesTable = new PdfPTable(new[] { 10f }) { WidthPercentage = 100 };

            if (notesList != null && notesList.Any())
            {
                foreach (var note in notesList)
                {
                    var noteCell = GetDocumentNote(note);
                    notesTable.AddCell(noteCell);
                }
            }
            
            var notesCell = new PdfPCell { Border = 0, PaddingTop = 10 };
            notesCell.AddElement(notesTable);
            
            table.AddCell(notesCell);
        }

        private PdfPCell GetDocumentNote(PrintDocumentNote note)
        {
            // The label column takes Width parts out of 10, falling back to 3, which gives a [3,
            // 7] split.
            var columLineWidth = note?.Width ?? 3f;
            
            var table = new PdfPTable(new [] { columLineWidth, 10 - columLineWidth }) { WidthPercentage = 100, SpacingBefore = 0f, SpacingAfter = 0f };

            var leftCell = new PdfPCell { HorizontalAlignment = 0, Border = 0, BorderWidth = 0, Padding = 0 };
            var rightCell = new PdfPCell { HorizontalAlignment = 0, Border = 0, BorderWidth = 0, Padding = 0 };
            
            // The label is bold unless TitleBold is false; the description goes in the right
            // column with an empty title.
            leftCell.AddElement(GetParagraph(note.Name, null, note.TitleBold));
            rightCell.AddElement(GetParagraph(string.Empty, note.Description));
            
            table.AddCell(leftCell);
            table.AddCell(rightCell);

            var noteCell = new PdfPCell { Border = 0, Padding = 0 };
            noteCell.AddElement(table);
            
            return noteCell;
        }

        /// <summary>
        /// Two equal columns: the logo sits top-left (vertical alignment 4 is top) and the texts
        /// are right-aligned (horizontal alignment 2). TextA uses the 7.7pt font with 5pt spacing
        /// after it, and TextB uses the 6.5pt font.
        /// </summary>
        public void GenerateTopInfo()
        {
            var topHeader = _data.TopHeader;
            var table = new PdfPTable(2) { WidthPercentage = 100 };
            var logoCell = new PdfPCell(GetLogoImage(topHeader.Logo))
            {
                HorizontalAlignment = 0,
                VerticalAlignment = 4,
                Border = 0
            };

            table.AddCell(logoCell);

            var textCell = new PdfPCell { HorizontalAlignment = 2, Border = 0 };
            var paragraph = new Paragraph
            {
                new Paragraph (topHeader.TextA, _textFont)
                {
                    MultipliedLeading = _textLeading,
                    Alignment = Element.ALIGN_RIGHT,
                    SpacingAfter = 5
                },
                new Paragraph (topHeader.TextB, _textFontSmall)
                {
                    MultipliedLeading = _textLeading,
                    Alignment = Element.ALIGN_RIGHT
                },
            };

            textCell.AddElement(paragraph);
            table.AddCell(textCell);

            Document.Add(table);
        }

        public void GenerateSubHeader()
        {
            // An empty titled row whose bottom border acts as a horizontal rule, 15pt below the
            // previous content.
            AddLine(string.Empty);

            var leftNotes = _data.LeftSubheaderNotes;
            var rightNotes = _data.RightSubheaderNotes;

            AddNotes(leftNotes, rightNotes);

            // Blank paragraph that separates the sub-header from the title header.
            Document.Add(new Paragraph(" "));
        }

        private static Image GetLogoImage(string base64)
        {
            // Without a logo, a blank 16x16 bitmap is used so the cell always receives an image.
            if (string.IsNullOrEmpty(base64))
            {
                var converter = new System.Drawing.ImageConverter();
                var emptyByteArray = (byte[])converter.ConvertTo(new System.Drawing.Bitmap(16, 16), typeof(byte[]));

                return Image.GetInstance(emptyByteArray);
            }

            var returnValue = Image.GetInstance(Convert.FromBase64String(base64));
            returnValue.SetDpi(300, 300);

            const int maxWidth = 200;
            const int maxHeight = 80;

            // A logo below both limits shrinks by 15 points per side limit, keeping its aspect
            // ratio. For example, 150x60 fits into 135x45, so the scale is min(0.9, 0.75) = 0.75,
            // giving 112.5x45.
            if ((returnValue.Width < maxWidth) && (returnValue.Height < maxHeight))
            {
                returnValue.ScaleToFit(returnValue.Width - 15, returnValue.Height - 15);

                return returnValue;
            }

            // Larger logos are fitted into 185x65. For example, 400x100 scales by min(0.4625,
            // 0.65) and becomes 185x46.25.
            returnValue.ScaleToFit(maxWidth - 15, maxHeight - 15);
            
            return returnValue;
        }

        /// <summary>
        /// The order is the header row (20pt above), then each subtable, then a single totals row,
        /// then any extra totals rows. Each is its own table sharing the header widths, so the
        /// columns line up.
        /// </summary>
        public void SetDataTable()
        {
            SetHeaders(_data.Table.Headers);
            
            foreach (var subtable in _data.Table.Subtables)
            {
                SetSubtable(subtable);
            }
            
            SetTotals();
            SetMultiTotals();
        }

        private void SetHeaders(IEnumerable<PrintDocumentTableHeader> headers, int spacingBefore = 20)
        {
            var table = GetTable(headers, spacingBefore, 0);

            foreach (var header in headers)
            {
                table.AddCell(GetHeaderCell(header));
            }

            Document.Add(table);
        }

        private void SetTotals()
        {
            // Returns quietly when Totals is null or empty.
            if (!(_data.Table.Totals?.Any() ?? false))
            {
                return;
            }

            var table = GetTable(_data.Table.Headers, 0, 0);

            var column = 1;

            // The column counter gives each total the alignment of the header at the same
            // position, so right-aligned amount columns stay right-aligned.
            foreach (var total in _data.Table.Totals)
            {
                table.AddCell(GetBodyCell(total, GetHorizontalAlignment(column++), _data.Table.TotalsBottomBorder, _textFontBold, _data.Table.TotalsTopBorder));
            }

            Document.Add(table);
        }

        private void SetMultiTotals()
        {
            if (!(_data.Table.MultiTotals?.Any() ?? false))
            {
                return;
            }

            var table = GetTable(_data.Table.Headers, 0, 0);

            // Each inner sequence is one row. The counter restarts at 1 per row so alignment
            // follows the header positions again. These rows never draw borders.
            foreach (var totals in _data.Table.MultiTotals)
            {
                var column = 1;

                foreach (var total in totals)
                {
                    table.AddCell(GetBodyCell(total, GetHorizontalAlignment(column++), false, _textFontBold, false));
                }
            }

            Document.Add(table);
        }

        private void SetSubtable(PrintDocumentSubtable subtable)
        {
            var table = GetTable(_data.Table.Headers, 0, 0);

            SetSubtableNotes(subtable);

            foreach (var part in subtable.Parts ?? Enumerable.Empty<PrintDocumentSubtablePart>())
            {
                SetSubtablePart(part, _data.Table.Headers);
            }

            SetSubtableTotals(subtable);

            Document.Add(table);
        }

        private void SetSubtableNotes(PrintDocumentSubtable subtable)
        {
            if (!(subtable.Notes?.Any() ?? false))
            {
                return;
            }

            // One column per note, sized by that note's Width, so all notes of a subtable share a
            // single row.
            var table = new PdfPTable(subtable.Notes.Select(q => q.Width).ToArray())
            {
                WidthPercentage = 100,
                SpacingBefore = 0
            };

            foreach (var note in subtable.Notes)
            {
                // Prints as "Name: Description", with the name bold.
                var phrase = GetParagraph(note.Name + ": ", note.Description);

                // Border = 0 clears all sides. Setting BorderWidthBottom afterwards turns the
                // bottom side back on, so only a 0.2pt underline is drawn.
                var margin = new PdfPCell
                {
                    Border = 0,
                    HorizontalAlignment = 0,
                    VerticalAlignment = 5,
                    PaddingTop = 1,
                    PaddingBottom = 3,
                    BorderWidthBottom = 0.2f
                };

                margin.AddElement(phrase);

                table.AddCell(margin);
            }

            Document.Add(table);
        }

        /// <summary>
        /// Used for subtable parts and for AddTable. Each entry of part.Data is one row of values,
        /// and the part totals are appended to the same table before it is added.
        /// </summary>
        private void SetSubtablePart(PrintDocumentSubtablePart part, IEnumerable<PrintDocumentTableHeader> headers)
        {
            var table = GetTable(headers, 5, 0);

            var row = 1;
            var rowCount = part.Data.Count();

            var isBold = part.IsBold;

            foreach (var d in part.Data)
            {
                // Only the last row gets the bottom border, and only when the part asks for it.
                var isRowBordered = part.RowBottomBorder && row == rowCount;

                var column = 1;

                // When the first column holds titles, the values shift one column right. Their
                // alignment is then taken from the next header position.
                if (_data.Table?.IsFirstColumnTitle ?? false)
                {
                    // The title appears only on the first row, in bold. The title cell of the last
                    // row is always bordered. For example, with 3 rows, row 1 shows the title,
                    // rows 2 and 3 are blank, and row 3's cell has a bottom border.
                    var title = row == 1 ? part.Title : string.Empty;
                    
                    table.AddCell(GetBodyCell(title, GetHorizontalAlignment(column), row == rowCount, _textFontBold));
                    
                    column++;
                }
                
                foreach (var value in d)
                {
                    // Values use bold when IsBold is set; otherwise the null font makes
                    // GetBodyCell use the regular 7.7pt font.
                    table.AddCell(GetBodyCell(value, GetHorizontalAlignment(column), isRowBordered, isBold ? _textFontBold : null));
                    
                    column++;
                }

                row++;
            }

            SetSubtablePartTotals(table, part);

            Document.Add(table);
        }

        private void SetSubtablePartTotals(PdfPTable table, PrintDocumentSubtablePart part)
        {
            var column = 1;

            // A part without totals adds no row.
            if (!(part.Totals?.Any() ?? false))
            {
                return;
            }

            if (_data.Table?.IsFirstColumnTitle ?? false)
            {
                // Blank cell in the title column, so the totals line up under their value columns.
                table.AddCell(GetBodyCell(string.Empty, GetHorizontalAlignment(column), part.TotalsBottomBorder, _textFont, part.TotalsTopBorder));

                column++;
            }

            foreach (var total in part.Totals)
            {
                table.AddCell(GetBodyCell(total, GetHorizontalAlignment(column), part.TotalsBottomBorder, _textFontBold, part.TotalsTopBorder));
                
                column++;
            }
        }

        private void SetSubtableTotals(PrintDocumentSubtable subtable)
        {
            // Spacing of 30pt after this table separates one subtable from the next.
            var table = GetTable(_data.Table.Headers, 0, 30);
            
            var column = 1;

            if (subtable.Totals?.Any() ?? false)
            {
                // Same title-column offset as the part totals.
                if (_data.Table.IsFirstColumnTitle)
                {
                    table.AddCell(GetBodyCell(string.Empty, GetHorizontalAlignment(column), subtable.TotalsBottomBorder, _textFontBold, subtable.TotalsTopBorder));
                    
                    column++;
                }
                
                foreach (var total in subtable.Totals)
                {
                    table.AddCell(GetBodyCell(total, GetHorizontalAlignment(column), subtable.TotalsBottomBorder, _textFontBold, subtable.TotalsTopBorder));
                    
                    column++;
                }
            }

            Document.Add(table);
        }

        private PdfPCell GetHeaderCell(PrintDocumentTableHeader header)
        {
            // Every header has a 0.2pt top rule. Colored headers also get a bottom rule and a
            // light gray background. Vertical alignment 5 is middle.
            return new PdfPCell(new Paragraph(header.Name, _textFontBold))
            {
                Border = 0,
                BorderWidthTop = 0.2f,
                BorderWidthBottom = header.IsColored ? 0.2f : 0f,
                BackgroundColor = header.IsColored ? BaseColor.LightGray : BaseColor.White,
                HorizontalAlignment = header.IsRightAlligned ? Element.ALIGN_RIGHT : Element.ALIGN_LEFT,
                VerticalAlignment = 5,
                MinimumHeight = 16
            };
        }

        /// <summary>
        /// Returns the header at 1-based position column from _headers. For a column past the end,
        /// it falls back to the first header of _data.Table.Headers; for example, column 4 with
        /// three headers uses the first header's alignment.
        /// </summary>
        private PrintDocumentTableHeader GetHeader(int column)
        {
            var i = 1;

            foreach (var header in _headers)
            {
                if (i == column)
                {
                    return header;
                }

                i++;
            }

            return _data.Table.Headers.FirstOrDefault();
        }

        private int GetHorizontalAlignment(int column)
        {
            return GetHeader(column).IsRightAlligned ? Element.ALIGN_RIGHT : Element.ALIGN_LEFT;
        }

        /// <summary>
        /// Builds a two-chunk paragraph: the title in bold when titleBold is true, followed by the
        /// data in the regular font.
        /// </summary>
        public IElement GetParagraph(string title, string data = null, bool titleBold = true)
        {
            var paragraph = new Paragraph
            {
                MultipliedLeading = _textLeading,
                SpacingBefore = 0,
                SpacingAfter = 0
            };

            paragraph.Add(new Chunk(title, titleBold ? _textFontBold : _textFont));
            paragraph.Add(new Chunk(data, _textFont));

            return paragraph;
        }

        /// <summary>
        /// Starts with no borders; setting a positive top or bottom width afterwards re-enables
        /// only that side. Padding is 1 on top and 3 below, vertical alignment is middle, and the
        /// paragraph repeats the horizontal alignment.
        /// </summary>
        public PdfPCell GetBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null, bool borderTop = false)
        {
            var cell = new PdfPCell
            {
                Border = 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = 5,
                PaddingTop = 1,
                PaddingBottom = 3
            };

            cell.BorderWidthBottom = borderBottom ? 0.2f : 0;
            cell.BorderWidthTop = borderTop ? 0.2f : 0;

            var paragraph = new Paragraph(text, font ?? _textFont) { MultipliedLeading = _textLeadingSmall, Alignment = horizontalAlignment };
            cell.AddElement(paragraph);

            return cell;
        }

        /// <summary>
        /// One column per header, with widths taken from each header's Width as relative values.
        /// Every row builder must therefore add cells in multiples of the header count.
        /// </summary>
        private PdfPTable GetTable(IEnumerable<PrintDocumentTableHeader> headers, int spacingBefore, int spacingAfter)
        {
            var result = new PdfPTable(headers.Select(q => q.Width).ToArray())
            {
                WidthPercentage = 100,
                SpacingBefore = spacingBefore,
                SpacingAfter = spacingAfter
            };

            return result;
        }

        /// <summary>
        /// One full-width row with 15pt space above, in 11pt bold (or 7.7pt bold with
        /// useSmallFont), with a bottom rule by default.
        /// </summary>
        public void AddLine(string title, bool borderBottom = true, bool useSmallFont = false)
        {
            var table = new PdfPTable(new[] { 10f })
            {
                WidthPercentage = 100,
                SpacingBefore = 15,
                SpacingAfter = 0
            };

            var cell = GetBodyCell(title, Element.ALIGN_BOTTOM, borderBottom, useSmallFont ? _textFontBold : _mediumFontBold);
            table.AddCell(cell);
            
            Document.Add(table);
        }

        /// <summary>
        /// Same as AddLine, but the title uses the 16pt bold font.
        /// </summary>
        public void AddTitleWithLine(string title, bool borderBottom = true, bool useSmallFont = false)
        {
            var table = new PdfPTable(new[] { 10f })
            {
                WidthPercentage = 100,
                SpacingBefore = 15,
                SpacingAfter = 0
            };

            var cell = GetBodyCell(title, Element.ALIGN_BOTTOM, borderBottom, useSmallFont ? _textFontBold : _largeFontBold);
            table.AddCell(cell);

            Document.Add(table);
        }

        /// <summary>
        /// Puts left and right note lists side by side. The split uses the same ModuleLineWidth
        /// ratio as the title header, so the sub-header columns line up with it.
        /// </summary>
        public void AddNotes(IEnumerable<PrintDocumentNote> notesLeft, IEnumerable<PrintDocumentNote> notesRight)
        {
            var tableLeft = new PdfPTable(new[] { 10f }) { WidthPercentage = 100 };
            var tableRight = new PdfPTable(new[] { 10f }) { WidthPercentage = 100 };

            SetDocumentNotes(tableLeft, notesLeft);
            SetDocumentNotes(tableRight, notesRight);

            var leftCell = new PdfPCell(tableLeft) { Border = 0 };
            var rightCell = new PdfPCell(tableRight) { Border = 0 };
            
            var mainTable = new PdfPTable(new[] { _data.Descriptor.ModuleLineWidth, 10 - _data.Descriptor.ModuleLineWidth }) { WidthPercentage = 100 };
            
            mainTable.AddCell(leftCell);
            mainTable.AddCell(rightCell);

            mainTable.DefaultCell.Border = 0;
            
            Document.Add(mainTable);

        }

        /// <summary>
        /// Draws a standalone table after the main content. It first points _headers at this
        /// table's headers so alignments follow its columns, then adds the header row without
        /// spacing and the part's rows.
        /// </summary>
        public void AddTable(PrintDocumentSimpleTable table)
        {
            _headers = table.Headers;

            SetHeaders(table.Headers, 0);
            SetSubtablePart(table.Part, table.Headers);
        }
        
        

        public void SetSignatures()
        {
            if (!(_data.Signatures?.Any() ?? false))
            {
                return;
            }

            // Five columns: three signature slots of width 3, separated by two 0.5 gaps. The 200pt
            // spacing pushes the block well below the table.
            var table = new PdfPTable(new float[] { 3, 0.5f, 3, 0.5f, 3 })
            {
                WidthPercentage = 100,
                SpacingBefore = 200,
                SpacingAfter = 0
            };

            // The lines row is made of bottom-bordered blank cells. Added before the names, its
            // rules sit directly above them; with SignatureTopLine it follows the names instead.
            if (!_data.SignatureTopLine)
            {
                GetSignaturesLines(table);
            }
            
            // Three or more names fill slots 1, 3 and 5 with the first three names. With two
            // names, slot 1 stays empty and the names go to slots 3 and 5.
            table.AddCell(GetBodyCell(_data.Signatures.Count() > 2 ? _data.Signatures.ElementAt(0) : string.Empty));
            table.AddCell(GetBodyCell(string.Empty));
            // With exactly one name the last slot stays empty.
            table.AddCell(GetBodyCell(_data.Signatures.Count() > 2 ? _data.Signatures.ElementAt(1) : _data.Signatures.ElementAt(0)));
            table.AddCell(GetBodyCell(string.Empty));
            table.AddCell(GetBodyCell(_data.Signatures.Count() > 2 ? _data.Signatures.ElementAt(2) : _data.Signatures.Count() > 1 ? _data.Signatures.ElementAt(1) : string.Empty));

            if (_data.SignatureTopLine)
            {
                GetSignaturesLines(table);
            }

            Document.Add(table);
        }

        /// <summary>
        /// Slots 3 and 5 always get a rule. Slot 1 gets one only when there are more than two
        /// signatures, the only case in which it holds a name.
        /// </summary>
        public void GetSignaturesLines(PdfPTable table)
        {
            table.AddCell(GetBodyCell(string.Empty, Element.ALIGN_LEFT, _data.Signatures.Count() > 2));
            table.AddCell(GetBodyCell(string.Empty));
            table.AddCell(GetBodyCell(string.Empty, Element.ALIGN_LEFT, true));
            table.AddCell(GetBodyCell(string.Empty));
            table.AddCell(GetBodyCell(string.Empty, Element.ALIGN_LEFT, true));
        }

        /// <summary>
        /// Adds the comment as an unstyled paragraph after all other content, in the regular 7.7pt
        /// font.
        /// </summary>
        public void SetComment()
        {
            var paragraph = new Paragraph();
            paragraph.Add(new Chunk(_data.Comment, _textFont));

            Document.Add(paragraph);
        }
    }
}
