/*
 * Builds a landscape A4 PDF listing linked documents and returns its bytes. Generate sets the
 * shared static fonts, then adds a title table from GenerateTopInfo and a ten-column data table
 * from GenerateTable. The cell helpers at the bottom style each cell and read those static fonts,
 * so Generate must set the fonts before either table is built. Each row shows a document, a party
 * chosen by the type code, two linked documents with dates, and three amounts, followed by a
 * totals row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.BackOffice.PdfReports
{
    public class LinkedDocumentsReport
    {
        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        private static float _textLeading = 1.3f;
        private static float _textLeadingSmall = 1.0f;
        private static Font _textFont;
        private static Font _textFontBold;
        private static Font _textFontSmall;
        private static Font _largeFont;
        private static Font _largeFontBold;

        /// <summary>
        /// A null model returns null rather than a PDF. An empty list still yields a PDF with the
        /// header row and totals of 0.00.
        /// </summary>
        public static byte[] Generate(List<LinkedDocument> model, string type)
        {
            if (model == null)
            {
                return null;
            }
            using (var ms = new MemoryStream())
            {
                Document document = new Document();
                document.SetMargins(22, 22, 22, 22);
                document.SetPageSize(PageSize.A4.Rotate());
                // The writer streams the document into ms, and the page event handler attached
                // below runs on the writer's page events.
                PdfWriter writer = PdfWriter.GetInstance(document, ms);
                writer.PageEvent = new InvoiceWiterEvents();

                // These static fonts must be assigned before GenerateTopInfo and GenerateTable
                // run, because those methods and the cell helpers read them.
                _textFont = FontHelper.GetUnicodeFont(7.7f);
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f);
                _textFontBold = FontHelper.GetUnicodeFont(7.7f, Font.BOLD);
                _largeFont = FontHelper.GetUnicodeFont(16);
                _largeFontBold = FontHelper.GetUnicodeFont(16, Font.BOLD);

                // Without this, closing the document would also close ms, and ToArray below would
                // then have nothing to read from an open stream.
                writer.CloseStream = false;
                document.Open();
                document.Add(GenerateTopInfo());
                document.Add(GenerateTable(model, type));
                document.Close();
                byte[] bytes = ms.ToArray();
                ms.Position = 0;
                ms.Dispose();
                writer.Close();
                return bytes;
            }

        }
        /// <summary>
        /// Two-column table with widths 3:7, filled by four cells as two rows. The first row is two
        /// spacer cells, and the second puts the localized title in the narrower left column with
        /// an empty cell beside it.
        /// </summary>
        private static IElement GenerateTopInfo()
        {
            PdfPTable managementHeaderTable = new PdfPTable(new float[] { 3f, 7f }) { WidthPercentage = 100 };

            PdfPCell white = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = Rectangle.NO_BORDER, BorderWidthTop = 6f };
            managementHeaderTable.AddCell(white);
            PdfPCell empty = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = Rectangle.NO_BORDER, BorderWidthTop = 1f };
            managementHeaderTable.AddCell(empty);

            Paragraph p = new Paragraph(10);
            p.Add(new Phrase(Loc.LinkedDocumentsReview, _largeFontBold));

            PdfPCell pancell = new PdfPCell() { Border = Rectangle.NO_BORDER, PaddingTop = 20 };
            pancell.AddElement(p);
            
            managementHeaderTable.AddCell(pancell);
            PdfPCell white1 = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = Rectangle.NO_BORDER };
            managementHeaderTable.AddCell(white1);

            return managementHeaderTable;
        }

        /// <summary>
        /// The ten relative widths add up to 11.0, so the first column gets 1.4/11, about 12.7% of
        /// the page width. The alignments array keeps text columns left and the three amount
        /// columns right.
        /// </summary>
        private static IElement GenerateTable(List<LinkedDocument> model, string type)
        {
            PdfPTable invoiceBody = new PdfPTable(new float[] { 1.4F, 0.8F, 2.0F, 1.1F, 0.8F, 1.1F, 0.8F, 1F, 1F, 1F }) { WidthPercentage = 100f };
            invoiceBody.SpacingBefore = 20f;

            int[] alignments = new int[]
            {
                Element.ALIGN_LEFT,
                Element.ALIGN_LEFT,
                Element.ALIGN_LEFT,
                Element.ALIGN_LEFT,
                Element.ALIGN_LEFT,
                Element.ALIGN_LEFT,
                Element.ALIGN_LEFT,
                Element.ALIGN_RIGHT,
                Element.ALIGN_RIGHT,
                Element.ALIGN_RIGHT,
            };

            int l = 0;
            List<string> headerList = new List<string>()
            {
                Loc.Document,
                Loc.Date,
                Loc.Buyer + "/" + Loc.Supplier,
                Loc.LinkDoc1,
                Loc.Date,
                Loc.LinkDoc2,
                Loc.Date,
                Loc.Value,
                Loc.Tax,
                Loc.ToPay
            };

            // The l != Count - 1 check gives every header cell a right border except the last, so
            // no divider is drawn at the table's right edge.
            foreach (string headerItem in headerList)
            {
                invoiceBody.AddCell(GenerateInvoiceHeaderCell(headerItem, alignments[l], l != headerList.Count - 1));
                l++;
            }

            // l counts rows from 1 so that l == model.Count is true only on the last row, which is
            // the only one that gets a bottom border. With three items, l runs 1, 2, 3, and only
            // the third row is underlined.
            l = 1;
            foreach (LinkedDocument item in model)
            {
                invoiceBody.AddCell(GenerateInvoiceBodyCell(item.Document, alignments[0], l == model.Count));
                invoiceBody.AddCell(GenerateInvoiceBodyCell(item.Date?.ToString("dd.MM.yyyy"), alignments[1], l == model.Count));
                // The type code picks the party column: "N" shows Consignee, "P" shows Issuer, and
                // any other value, including null, shows Receiver.
                invoiceBody.AddCell(GenerateInvoiceBodyCell(type == "N" ? item.Consignee : type == "P" ? item.Issuer : item.Receiver, alignments[2], l == model.Count));
                invoiceBody.AddCell(GenerateInvoiceBodyCell(item.Doc1, alignments[3], l == model.Count));
                invoiceBody.AddCell(GenerateInvoiceBodyCell(item.DateDoc1?.ToString("dd.MM.yyyy"), alignments[4], l == model.Count));
                invoiceBody.AddCell(GenerateInvoiceBodyCell(item.Doc2, alignments[5], l == model.Count));
                invoiceBody.AddCell(GenerateInvoiceBodyCell(item.DateDoc2?.ToString("dd.MM.yyyy"), alignments[6], l == model.Count));
                // The n2 format gives two decimals with group separators under the current
                // culture, so 1234.5 prints as 1,234.50 under en-US.
                invoiceBody.AddCell(GenerateInvoiceBodyCell($"{item.Value:n2}", alignments[7], l == model.Count));
                invoiceBody.AddCell(GenerateInvoiceBodyCell($"{item.Tax:n2}", alignments[8], l == model.Count));
                invoiceBody.AddCell(GenerateInvoiceBodyCell($"{item.ToPay:n2}", alignments[9], l == model.Count));
                l++;
            }

            // The totals row must fill exactly ten columns: a blank cell spanning six, the Total
            // label, and three sums (6 + 1 + 3 = 10).
            PdfPCell normalCell = GenerateItemSumBodyCell("", alignments[0]);
            normalCell.Colspan = 6;
            normalCell.Border = 0;
            invoiceBody.AddCell(normalCell);
            invoiceBody.AddCell(GenerateItemSumBodyCell(Loc.Total, alignments[0], false, _textFontBold));
            // The literal 2 is iTextSharp's right-alignment value, which matches the alignment of
            // the amount columns above.
            invoiceBody.AddCell(GenerateItemSumBodyCell($"{model.Sum(s => s.Value):n2}", 2, false, _textFontBold));
            invoiceBody.AddCell(GenerateItemSumBodyCell($"{model.Sum(s => s.Tax):n2}", 2, false, _textFontBold));
            invoiceBody.AddCell(GenerateItemSumBodyCell($"{model.Sum(s => s.ToPay):n2}", 2, false, _textFontBold));

            return invoiceBody;
        }
        private static PdfPCell GenerateHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT)
        {
            return new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = 0,
                BorderWidthTop = 0.2f,
                BorderWidthBottom = 0.2f,
                BackgroundColor = BaseColor.LightGray,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                MinimumHeight = 16f
            };
        }

        /// <summary>
        /// The text goes in through AddElement, which puts the cell in composite mode. In that mode
        /// iText aligns the content by the paragraph's own Alignment, so the alignment is set on
        /// the Paragraph as well as on the cell. A null font falls back to the regular text font.
        /// </summary>
        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            PdfPCell phraseCell = new PdfPCell()
            {
                Border = 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                PaddingTop = 1f,
                PaddingBottom = 3f,
                BorderWidthBottom = borderBottom ? 0.2f : 0f
            };

            phraseCell.AddElement(new Paragraph(text, font ?? _textFont)
            {
                MultipliedLeading = _textLeadingSmall,
                Alignment = horizontalAlignment
            });
            return phraseCell;
        }

        /// <summary>
        /// Adds an optional right border to the shared header style, which draws the vertical
        /// dividers between header columns.
        /// </summary>
        private static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderRight = true)
        {
            PdfPCell cell = GenerateHeaderCell(text, horizontalAlignment);
            cell.BorderWidthRight = borderRight ? 0.2f : 0f;
            return cell;
        }

        private static PdfPCell GenerateInvoiceBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false)
        {
            PdfPCell pCell = GenerateBodyCell(text, horizontalAlignment, borderBottom);
            pCell.PaddingTop = 5;
            pCell.PaddingTop = 3f;
            // Top alignment replaces the middle alignment from GenerateBodyCell, so cells in a row
            // whose text wraps stay aligned at their first line.
            pCell.VerticalAlignment = Element.ALIGN_TOP;
            return pCell;
        }
        /// <summary>
        /// Same as the invoice body cell except that it passes a font through, which lets the
        /// totals row use bold text.
        /// </summary>
        private static PdfPCell GenerateItemSumBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            PdfPCell pCell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);
            pCell.PaddingTop = 5;
            pCell.VerticalAlignment = Element.ALIGN_TOP;
            return pCell;
        }
    }
}
