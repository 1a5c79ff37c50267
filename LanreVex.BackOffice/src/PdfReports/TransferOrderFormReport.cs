/*
 * Builds a PDF order form from an InvoiceReportViewModel with iTextSharp and returns the finished
 * file as a byte array. Generate creates the document and sets the static font fields. It then
 * appends six blocks in page order: logo and company text, receiver and head data, the title with
 * the display key, the header text, the item table with a quantity total, and the note with
 * statements. The cell helpers build on each other: GenerateBodyCell is the base, and the invoice,
 * header and sum variants change its padding, borders or alignment. Every builder reads the static
 * fonts, which are assigned only inside Generate, so the builders depend on Generate having set
 * them first.
 */
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;

namespace LanreVex.BackOffice.PdfReports
{
    /// <summary>
    /// Transfer Order Form Report
    /// </summary>
    public class TransferOrderFormReport
    {
        /// <summary>
        /// Text font
        /// </summary>
        private static Font _textFont;

        /// <summary>
        /// Text font bold
        /// </summary>
        private static Font _textFontBold;

        /// <summary>
        /// Text font small
        /// </summary>
        private static Font _textFontSmall;

        /// <summary>
        /// Large font
        /// </summary>
        private static Font _largeFont;

        /// <summary>
        /// Large font bold
        /// </summary>
        private static Font _largeFontBold;

        /// <summary>
        /// Shaded color
        /// </summary>
        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);

        /// <summary>
        /// Text leading
        /// </summary>
        private static float _textLeading = 1.3f;
        /// <summary>
        /// Leading multiplier of 1, so line spacing equals the font size; the item table cells use
        /// it, while the top blocks use the looser 1.3.
        /// </summary>
        private static float _textLeadingSmall = 1f;

        /// <summary>
        /// Generate invoice pdf
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static byte[] Generate(InvoiceReportViewModel model)
        {
            // A null model yields null rather than an empty PDF, so callers must check the result
            // before using it.
            if (model == null)
            {
                return null;
            }

            // The PDF is written into this memory stream and read back as bytes once the document
            // is closed.
            using (var ms = new MemoryStream())
            {
                var document = new Document();
                // The arguments are left, right, top and bottom margins in points, giving a wider
                // left margin (55) than right (28).
                document.SetMargins(55f, 28f, 22f, 22f);

                var writer = PdfWriter.GetInstance(document, ms);

                // Initialize fonts
                _textFont = FontHelper.GetUnicodeFont(7.7f);
                // The fonts must be assigned before any Generate* builder below runs, because
                // those builders read the static fields rather than taking fonts as arguments.
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f);
                _textFontBold = FontHelper.GetUnicodeFont(7.7f, 1);
                _largeFont = FontHelper.GetUnicodeFont(16);
                _largeFontBold = FontHelper.GetUnicodeFont(16, 1);

                // Keeps document.Close from closing the memory stream, so the lines after it can
                // still set Position on the stream; a disposed MemoryStream would throw on that.
                writer.CloseStream = false;
                // The document must be opened before any Add call.
                document.Open();

                // The order of these Add calls is the top-to-bottom order of the blocks on the
                // page.
                document.Add(GenerateInvoiceTopInfo(model));
                document.Add(GenerateReceiverData(model));
                document.Add(GenerateInvoiceNumber(model));
                document.Add(GenerateHeaderText(model));
                document.Add(GenerateInvoiceTable(model));
                document.Add(GenerateReferenceData(model));

                // Close writes the remaining PDF structure, so the bytes must be read after this
                // line or the output would be incomplete.
                document.Close();

                // ToArray copies the whole buffer whatever the current Position is.
                var b = ms.ToArray();
                ms.Position = 0;
                ms.Dispose();

                // The writer is closed after the bytes are captured, so nothing it does changes
                // the returned array.
                writer.Close();

                return b;
            }
        }

        /// <summary>
        /// Generate invoice top info
        /// </summary>
        /// <returns></returns>
        private static IElement GenerateInvoiceTopInfo(InvoiceReportViewModel model)
        {
            // Two equal columns across the full width: the logo on the left, the company text on
            // the right.
            var table = new PdfPTable(2)
            {
                WidthPercentage = 100
            };

            // GetLogoImage returns a small blank image when no logo is given, so this cell always
            // holds an image.
            var cell = new PdfPCell(GetLogoImage(model.CompanyLogo))
            {
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                VerticalAlignment = PdfPCell.ALIGN_TOP,
                Border = 0
            };

            table.AddCell(cell);

            var varCellRight = new PdfPCell()
            {
                HorizontalAlignment = PdfPCell.ALIGN_RIGHT,
                Border = 0
            };
            // The outer paragraph holds two right-aligned paragraphs: text A with 5pt after it,
            // then text B in the smaller font.
            var paragraph = new Paragraph();
            paragraph.Add(new Paragraph(model.CompanyPrtTextA, _textFont) { MultipliedLeading = _textLeading, Alignment = PdfPCell.ALIGN_RIGHT, SpacingAfter = 5 });
            paragraph.Add(new Paragraph(model.CompanyPrtTextB, _textFontSmall) { MultipliedLeading = _textLeading, Alignment = PdfPCell.ALIGN_RIGHT });
            varCellRight.AddElement(paragraph);
            table.AddCell(varCellRight);

            return table;
        }

        /// <summary>
        /// Generate Information about receiver
        /// </summary>
        /// <param name="model">Report data model</param>
        /// <returns>List of elements</returns>
        public static IElement GenerateReceiverData(InvoiceReportViewModel model)
        {
            // The first row of this two-column table holds two label cells with thin bottom rules;
            // the second row holds the receiver cell and the head data.
            var table = new PdfPTable(2)
            {
                WidthPercentage = 100
            };

            PdfPCell partnerCell;

            var cell = new PdfPCell()
            {
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 0.01f,
                PaddingTop = 15
            };
            // The Payer label appears only when a receiver exists; otherwise the cell holds a
            // single space, so the row keeps its bottom rule without a label.
            cell.AddElement(new Paragraph(model.Receiver != null ? Localizer.Loc.Payer : " ", _textFontSmall));
            table.AddCell(cell);

            cell = new PdfPCell()
            {
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 0.01f,
                PaddingTop = 15
            };
            cell.AddElement(new Paragraph(string.Empty, _textFontSmall));
            table.AddCell(cell);

            // Both branches add exactly one cell, which keeps two cells per row so that
            // GenerateHeadData lands in the right column.
            if (model.Receiver != null)
            {
                partnerCell = GeneratePartnerDataCell(model);
                table.AddCell(partnerCell);
            }
            else
            {
                // A blank cell with the same layout as the partner cell stands in when there is no
                // receiver.
                partnerCell = new PdfPCell()
                {
                    HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                    Border = 0,
                    PaddingRight = 50
                };
                table.AddCell(partnerCell);
            }

            // The right column of the second row holds the nested date, order, VAT, delivery,
            // clerk and issuer table.
            table.AddCell(GenerateHeadData(model));

            return table;
        }

        /// <summary>
        /// Generates header text
        /// </summary>
        /// <returns>Element</returns>
        private static IElement GenerateHeaderText(InvoiceReportViewModel model)
        {
            // The model's header text is placed 15pt below the title block.
            var paragraph = new Paragraph(model.Header, _textFont)
            {
                SpacingBefore = 15
            };

            return paragraph;
        }

        /// <summary>
        /// Generates invoice data paragraph
        /// </summary>
        /// <param name="title">Beginning text</param>
        /// <param name="data">Ending text</param>
        /// <returns></returns>
        private static IElement GenerateInvoiceDataParagraph(string title, string data = null)
        {
            // Builds a bold title followed by a space, then the data in the regular font on the
            // same line.
            var paragraph = new Paragraph { MultipliedLeading = _textLeading };
            paragraph.Add(new Chunk(title + " ", _textFontBold));
            paragraph.Add(new Chunk(data, _textFont));

            return paragraph;
        }

        /// <summary>
        /// Generates invoice number
        /// </summary>
        /// <returns>List of elements</returns>
        private static IElement GenerateInvoiceNumber(InvoiceReportViewModel model)
        {
            // The localized title in bold 16pt is followed by the model's display key in regular
            // 16pt, both in one phrase.
            var numberTitle = new Chunk(Localizer.Loc.OrderForm + " ", _largeFontBold);
            var number = new Chunk(model.AcKeyDisplay, _largeFont);

            // Relative widths 7:4:4 give the title cell 7/15, about 47%, of the width.
            var table = new PdfPTable(new float[] { 7f, 4f, 4f }) { WidthPercentage = 100 };

            Phrase phrase = new Paragraph();
            phrase.Add(numberTitle);
            phrase.Add(number);

            var cell = new PdfPCell(phrase)
            {
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 1,
                PaddingTop = 20,
                PaddingBottom = 8
            };
            table.AddCell(cell);

            // These two cells stay empty but carry the same bottom rule of 1, so the line under
            // the title spans the full width.
            var invoiceDateTitleCell = new PdfPCell()
            {
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 1
            };
            table.AddCell(invoiceDateTitleCell);

            var invoiceDateCell = new PdfPCell()
            {
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 1,
                PaddingBottom = 5
            };
            table.AddCell(invoiceDateCell);

            // Three further borderless cells make a complete second row; the first is given a top
            // border width of 6.
            table.AddCell(new PdfPCell()
            {
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                Border = 0,
                BorderWidthTop = 6
            });
            table.AddCell(new PdfPCell()
            {
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                Border = 0
            });
            table.AddCell(new PdfPCell()
            {
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                Border = 0
            });

            return table;
        }

        /// <summary>
        /// Generates items table
        /// </summary>
        /// <returns>List of elements</returns>
        private static IElement GenerateInvoiceTable(InvoiceReportViewModel model)
        {
            // Relative widths 2:4.5:2:1.5 out of 10 give ident 20%, title 45%, quantity 20% and
            // unit 15%.
            var table = new PdfPTable(new float[] { 2f, 4.5f, 2f, 1.5f });
            table.WidthPercentage = 100;
            table.SpacingBefore = 20;
            // Alignment per column index; 0 is left alignment in iText, so only the quantity
            // column is right-aligned.
            int[] aligns = { 0, 0, PdfPCell.ALIGN_RIGHT, 0 };
            var i = 0;
            var headers = new List<string>
            {
                Localizer.Loc.Ident,
                Localizer.Loc.Title,
                Localizer.Loc.Quantity,
                Localizer.Loc.MeasUnit
            };
            // Each header cell except the last gets a right border as a column separator; with
            // four headers, columns 0 to 2 get one.
            foreach (var header in headers)
            {
                table.AddCell(GenerateInvoiceHeaderCell(header, aligns[i], i != headers.Count - 1));
                i++;
            }
            // The counter restarts at 1, so i == Items.Count holds only for the last item, which
            // gets the bottom rule; with three items only row 3 is ruled.
            i = 1;
            foreach (var item in model.Items)
            {
                // Ident
                table.AddCell(GenerateInvoiceBodyCell(item.Ident.ToString(), aligns[0], i == model.Items.Count));

                // Name
                var titleParagraph = new Paragraph { MultipliedLeading = _textLeadingSmall };
                // The item name goes in the regular font; a note and a description follow it in
                // the small font, each only when non-empty.
                titleParagraph.Add(new Paragraph(item.Name, _textFont) { MultipliedLeading = _textLeadingSmall });

                // Note
                if (!string.IsNullOrEmpty(item.Note))
                {
                    titleParagraph.Add(new Paragraph(item.Note, _textFontSmall) { MultipliedLeading = _textLeadingSmall, SpacingBefore = 0 });
                }

                // Description
                if (!string.IsNullOrEmpty(item.Description))
                {
                    titleParagraph.Add(new Paragraph(item.Description, _textFontSmall) { MultipliedLeading = _textLeadingSmall, SpacingBefore = 0 });
                }

                // The title cell is created with empty text and then gets the composite name, note
                // and description block.
                var titleCell = GenerateInvoiceBodyCell("", aligns[1], i == model.Items.Count);
                titleCell.AddElement(titleParagraph);

                table.AddCell(titleCell);

                // The n2 format gives two decimals with group separators in the current culture,
                // e.g. 1234.5 becomes "1,234.50" under en-US.
                table.AddCell(GenerateInvoiceBodyCell(
                    string.Format("{0:n2}", item.Quantity),
                    aligns[2],
                    i == model.Items.Count));
                // The unit goes in the last, left-aligned column.
                table.AddCell(GenerateInvoiceBodyCell(item.Unit, aligns[3], i == model.Items.Count));

                i++;
            }

            // The total row shows the sum of all item quantities in the same n2 format; with no
            // items the sum is 0, shown as "0.00" under en-US.
            table = AddIdentsTotals(
                table,
                string.Format("{0:n2}", model.Items.Sum(s => s.Quantity)));

            return table;
        }

        /// <summary>
        /// Generates reference data (note and statements)
        /// </summary>
        /// <param name="model">Report data model</param>
        /// <returns>List of elements</returns>
        private static IElement GenerateReferenceData(InvoiceReportViewModel model)
        {
            // Columns 4:2: note and statements on the left, an empty cell on the right.
            var table = new PdfPTable(new float[] { 4f, 2f } )
            {
                WidthPercentage = 100,
                SpacingBefore = 10
            };

            // A container paragraph with a leading of 1 that gathers the note and statement
            // paragraphs for the single left cell.
            var paragraph = new Paragraph(1);
            PdfPCell phraseCell, sumCell;

            // The note is added only when it has non-whitespace text, converted by
            // PdfHelper.GetNotePlainText, with 10pt after it.
            if (!string.IsNullOrWhiteSpace(model.Note))
            {
                var phrase = new Paragraph()
                {
                    SpacingAfter = 10,
                    MultipliedLeading = _textLeading
                };
                phrase.Add(new Phrase(
                    PdfHelper.GetNotePlainText(model.Note),
                    _textFont
                ));

                paragraph.Add(phrase);
            }

            // Each statement becomes its own paragraph; only the last one gets 10pt after it, e.g.
            // index 2 when there are three.
            if (model.Statements.Count > 0)
            {
                for (int i = 0; i < model.Statements.Count; i++)
                {
                    var phrase = new Paragraph();
                    if (i == (model.Statements.Count - 1)) { phrase.SpacingAfter = 10; }
                    phrase.MultipliedLeading = _textLeading;
                    phrase.Add(new Phrase(
                        model.Statements[i],
                        _textFont
                    ));

                    paragraph.Add(phrase);
                }
            }

            // The left cell always holds the container, even when it has no note and no
            // statements.
            phraseCell = new PdfPCell()
            {
                Border = 0
            };
            phraseCell.AddElement(paragraph);
            table.AddCell(phraseCell);

            sumCell = new PdfPCell()
            {
                Border = 0
            };
            // The empty right cell completes the two-cell row so the table renders.
            table.AddCell(sumCell);

            return table;
        }

        /// <summary>
        /// Generates header cell
        /// </summary>
        /// <param name="text">Text content</param>
        /// <param name="horizontalAlignment">Horizontal alignment</param>
        /// <returns>table cell</returns>
        private static PdfPCell GenerateHeaderCell(string text, int horizontalAlignment = PdfPCell.ALIGN_LEFT)
        {
            // Bold text on a light gray background with thin top and bottom rules, vertically
            // centered, at least 16pt tall.
            return new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = 0,
                BorderWidthTop = 0.2f,
                BorderWidthBottom = 0.2f,
                BackgroundColor = BaseColor.LightGray,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = PdfPCell.ALIGN_MIDDLE,
                MinimumHeight = 16
            };
        }

        /// <summary>
        /// Generates simple body cell
        /// </summary>
        /// <param name="text">Text content</param>
        /// <param name="horizontalAlignment">Horizontal alignment</param>
        /// <param name="borderBottom">Does it have bordered bottom</param>
        /// <returns>table cell</returns>
        private static PdfPCell GenerateBodyCell(
            string text,
            int horizontalAlignment = PdfPCell.ALIGN_LEFT,
            bool borderBottom = false,
            Font font = null)
        {
            // The base body cell: borderless, with a 0.2 bottom rule only when borderBottom is
            // set; a null font falls back to the regular text font.
            var cell = new PdfPCell()
            {
                Border = 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = PdfPCell.ALIGN_MIDDLE,
                PaddingTop = 1,
                PaddingBottom = 3,
                BorderWidthBottom = borderBottom ? 0.2f : 0
            };

            // The paragraph's own Alignment is set because cells filled through AddElement use
            // element alignment rather than the cell's HorizontalAlignment.
            cell.AddElement(
                new Paragraph(
                    text,
                    font ?? _textFont)
                {
                    MultipliedLeading = _textLeadingSmall,
                    Alignment = horizontalAlignment
                }
            );

            return cell;
        }

        /// <summary>
        /// Generates invoice header cell
        /// </summary>
        /// <param name="text">Text content</param>
        /// <param name="horizontalAlignment">Horizontal alignment</param>
        /// <returns>table cell</returns>
        private static PdfPCell GenerateInvoiceHeaderCell(
            string text,
            int horizontalAlignment = PdfPCell.ALIGN_LEFT,
            bool borderRight = true)
        {
            // Adds a thin right border as a column separator unless borderRight is false.
            var cell = GenerateHeaderCell(text, horizontalAlignment);
            cell.BorderWidthRight = borderRight ? 0.2f : 0;
            return cell;
        }

        /// <summary>
        /// Generates invoice body cell
        /// </summary>
        /// <param name="text">Text content</param>
        /// <param name="horizontalAlignment">Horizontal alignment</param>
        /// <param name="borderBottom">Does it have bordered bottom</param>
        /// <returns>table cell</returns>
        private static PdfPCell GenerateInvoiceBodyCell(
            string text,
            int horizontalAlignment = PdfPCell.ALIGN_LEFT,
            bool borderBottom = false,
            Font font = null)
        {
            // Takes the base cell and aligns its content to the top, so multi-line title cells and
            // single-line cells in the same row start level; the top padding ends at 3.
            var cell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);
            cell.PaddingTop = 5;
            cell.PaddingTop = 3;
            cell.VerticalAlignment = PdfPCell.ALIGN_TOP;
            return cell;
        }

        /// <summary>
        /// Gets logo image
        /// If string is null or empty, a blank image will be returned
        /// </summary>
        /// <param name="base64">Image as Base64 string</param>
        /// <returns></returns>
        private static Image GetLogoImage(string base64)
        {
            // With no logo, a blank 16x16 System.Drawing bitmap is converted to bytes and used as
            // the image.
            if (string.IsNullOrEmpty(base64))
            {
                return Image.GetInstance((byte[])(new System.Drawing.ImageConverter()).ConvertTo(new System.Drawing.Bitmap(16, 16), typeof(byte[])));
            }
            else
            {
                // Decodes the Base64 logo; text that is not valid Base64 makes
                // Convert.FromBase64String throw a FormatException.
                var img = Image.GetInstance(Convert.FromBase64String(base64));
                img.SetDpi(300, 300);

                // ScaleToFit keeps the aspect ratio. A 200x100 image is under both limits, so it
                // fits into 185x85 and scales by 0.85 to 170x85.
                int maxWidth = 300;
                int maxHeigt = 120;
                if (img.Width < maxWidth && img.Height < maxHeigt)
                {
                    img.ScaleToFit(img.Width - 15, img.Height - 15);
                    return img;
                }
                // Images at or above either limit fit into 285x105; for example, 600x200 scales by
                // 0.475 to 285x95.
                img.ScaleToFit(maxWidth - 15, maxHeigt - 15);
                return img;
            }
        }

        /// <summary>
        /// Generates Left side of Partner data structure
        /// </summary>
        /// <param name="model">Report data model</param>
        /// <returns>List of elements</returns>
        private static PdfPCell GeneratePartnerDataCell(InvoiceReportViewModel model)
        {
            // The receiver's subject name is shown in the left column with a 50pt right padding.
            var cell = new PdfPCell()
            {
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                Border = 0,
                PaddingRight = 50
            };
            cell.AddElement(new Paragraph(model.Receiver?.AcSubject, _textFont) { MultipliedLeading = _textLeading });

            return cell;
        }

        /// <summary>
        /// Generate datata about a document (doc number, date, myReference..etc.)
        /// </summary>
        /// <param name="model">Report data model</param>
        /// <returns>List of elements</returns>
        private static PdfPCell GenerateHeadData(InvoiceReportViewModel model)
        {
            // A borderless wrapper cell that holds a nested label/value table.
            var cell = new PdfPCell()
            {
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                Border = 0,
                PaddingRight = 50
            };
            // Labels take 40% and values 60% of the nested table's width.
            var table = new PdfPTable(new float[] { 4f, 6f })
            {
                WidthPercentage = 100,
                SpacingBefore = 5
            };

            table.AddCell(
                GenerateInvoiceBodyCell(
                    Localizer.Loc.Date,
                    PdfPCell.ALIGN_LEFT,
                    false,
                    _textFontBold));
            // A missing date yields null text, leaving the value cell blank.
            table.AddCell(
                GenerateInvoiceBodyCell(
                    model.Date?.ToString(Localizer.Loc.DateFormat)));
            // The order row appears only when OrderTitle is set; its value is the order number,
            // followed by "/" and the formatted issue date only when an issue date exists.
            if (!string.IsNullOrEmpty(model.OrderTitle))
            {
                table.AddCell(
                    GenerateInvoiceBodyCell(
                        model.OrderTitle,
                        PdfPCell.ALIGN_LEFT,
                        false,
                        _textFontBold));
                table.AddCell(
                    GenerateInvoiceBodyCell(
                        model.OrderNumber + (model.IssueDate == null ? string.Empty : "/" + model.IssueDate?.ToString(Localizer.Loc.DateFormat))));
            }
            // The delivery row follows the same pattern, with the order form date appended after
            // "/" only when it is set.
            if (!string.IsNullOrEmpty(model.DeliveryTitle))
            {
                table.AddCell(
                    GenerateInvoiceBodyCell(
                        model.DeliveryTitle,
                        PdfPCell.ALIGN_LEFT,
                        false,
                        _textFontBold));
                table.AddCell(
                    GenerateInvoiceBodyCell(
                        model.DeliveryNumber + (model.OrderFormDate == null ? string.Empty : "/" + model.OrderFormDate?.ToString(Localizer.Loc.DateFormat))));
            }
            // The VAT row is always present; its value comes from the receiver and is blank when
            // there is no receiver.
            table.AddCell(
                GenerateInvoiceBodyCell(
                    Localizer.Loc.VATNumberWithPrefix,
                    PdfPCell.ALIGN_LEFT,
                    false,
                    _textFontBold));
            table.AddCell(
                GenerateInvoiceBodyCell(
                    model.Receiver?.VATPrefix));

            table.AddCell(
                GenerateInvoiceBodyCell(
                    Localizer.Loc.Delivery,
                    PdfPCell.ALIGN_LEFT,
                    false,
                    _textFontBold));
            table.AddCell(
                GenerateInvoiceBodyCell(
                    model.Delivery));

            #region Clerk and Issuer
            // The clerk and issuer rows are always added, with blank values when the data is
            // missing.
            table.AddCell(
                GenerateInvoiceBodyCell(
                    Localizer.Loc.Clerk,
                    PdfPCell.ALIGN_LEFT,
                    false,
                    _textFontBold));
            table.AddCell(
                GenerateInvoiceBodyCell(
                    model.ClerkName));
            table.AddCell(
                GenerateInvoiceBodyCell(
                    Localizer.Loc.Issuer,
                    PdfPCell.ALIGN_LEFT,
                    false,
                    _textFontBold));
            table.AddCell(
                GenerateInvoiceBodyCell(
                    model.Issuer?.AcSubject));
            #endregion Clerk and Issuer

            cell.AddElement(table);

            return cell;
        }

        /// <summary>
        /// Adds idents totals
        /// </summary>
        /// <param name="table">PdfPTable</param>
        /// <param name="value">Value</param>
        /// <returns>PdfPTable</returns>
        private static PdfPTable AddIdentsTotals(PdfPTable table, string value)
        {
            // Four cells fill the four item columns: the Total label, a blank, the bold
            // right-aligned sum under the quantity column, and a blank under the unit.
            table.AddCell(GenerateItemSumBodyCell(Localizer.Loc.Total, PdfPCell.ALIGN_LEFT, false, _textFontBold));
            table.AddCell(GenerateItemSumBodyCell(""));
            table.AddCell(GenerateItemSumBodyCell(value, PdfPCell.ALIGN_RIGHT, false, _textFontBold));
            table.AddCell(GenerateItemSumBodyCell(""));

            return table;
        }

        /// <summary>
        /// Generates simple body cell
        /// </summary>
        /// <param name="text">Text content</param>
        /// <param name="horizontalAlignment">Horizontal alignment</param>
        /// <param name="borderBottom">Does it have bordered bottom</param>
        /// <returns>table cell</returns>
        private static PdfPCell GenerateItemSumBodyCell(
            string text,
            int horizontalAlignment = PdfPCell.ALIGN_LEFT,
            bool borderBottom = false,
            Font font = null)
        {
            // Like the invoice body cell, but with a top padding of 5 so the total row sits
            // slightly apart from the last item.
            var cell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);
            cell.PaddingTop = 5;
            cell.VerticalAlignment = PdfPCell.ALIGN_TOP;
            return cell;
        }

        /// <summary>
        /// Creates simple pdf cell
        /// </summary>
        /// <returns>PdfPCell</returns>
        private static PdfPCell CreatePdfCell()
        {
            // A borderless, left-aligned empty cell.
            return new PdfPCell()
            {
                HorizontalAlignment = PdfPCell.ALIGN_LEFT,
                Border = PdfPCell.NO_BORDER
            };
        }

    }
}
