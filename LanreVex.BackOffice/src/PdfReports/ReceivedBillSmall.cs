/*
 * Builds a narrow receipt-style PDF of a received bill for a thermal roll printer and returns its
 * bytes. Generate picks page width, font sizes and logo bounds from the paper size, stores the
 * fonts in static fields, and then stacks four blocks inside one borderless cell: company and
 * supplier info, the bill title with its data, the item table with its total, and the notes and
 * statements footer. Every helper reads those static fonts, so none of them may run before
 * Generate has assigned them. The cell helpers layer on top of each other: invoice cells start
 * from the generic header or body cell and then adjust borders and padding.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using LanreVex_Data;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using iTextSharp.text;
using iTextSharp.text.pdf;
using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.BackOffice.PdfReports
{
    public class ReceivedBillSmall
    {
        /// <summary>
        /// Shared fonts and leadings, reassigned on every Generate call, so they hold the sizes
        /// from the most recent call.
        /// </summary>
        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        private static Font _textFont;
        private static Font _textFontBold;
        private static Font _textFontSmall;
        private static Font _textMediumFont;
        private static Font _textMediumFontBold;
        private static Font _largeFont;
        private static Font _largeFontBold;
        private static float _textLeading = 1.3f;
        private static float _textLeadingSmall = 1.0f;

        /// <summary>
        /// Returns null when model is null, otherwise the finished PDF bytes; isPreview only
        /// decides what label the page event receives.
        /// </summary>
        public static byte[] Generate(InvoiceReportViewModel model, string paperSize, bool isVATObligee, bool isPreview)
        {
            if (model == null)
            {
                return null;
            }

            using (var out1 = new MemoryStream())
            {
                int width = 0;
                float baseSize = 0;
                float baseSizeMedium = 0;
                float baseSizeLarge = 0;
                int imageWidth = 0;
                int imageHeight = 0;
                int paddingLeftRight = 0;

                // Any value other than "printer_80", including null, falls through to the 57 mm
                // layout.
                switch (paperSize)
                {
                    case "printer_80":
                        width = 72;
                        baseSize = 12;
                        baseSizeMedium = 7.5f;
                        baseSizeLarge = 8.7f;
                        imageWidth = 170;
                        imageHeight = 100;
                        paddingLeftRight = 18;
                        break;
                    case "printer_58":
                    default:
                        width = 57;
                        baseSize = 8;
                        baseSizeMedium = 6.9f;
                        baseSizeLarge = 8.3f;
                        imageWidth = 130;
                        imageHeight = 90;
                        paddingLeftRight = 13;
                        break;
                }

                // The page is a fixed 230 mm tall strip; for "printer_80" that is
                // MillimetersToPoints(72) ≈ 204.1 pt wide by about 652 pt tall, with 18 pt side
                // margins.
                var document = new Document(new Rectangle(Utilities.MillimetersToPoints(width), Utilities.MillimetersToPoints(230)));
                document.SetMargins(paddingLeftRight, paddingLeftRight, 2, 0);
                var writer = PdfWriter.GetInstance(document, out1);
                // In preview mode the page event gets the upper-cased preview text; otherwise it
                // gets null.
                writer.PageEvent = new InvoiceWiterEvents(isPreview ? Loc.Preview.ToUpper() : null, false);
                // Fonts must be set before any Generate* helper runs, because the helpers read
                // these fields rather than taking fonts as parameters; the bold variants pass 1 as
                // the second argument.
                _textFont = FontHelper.GetUnicodeFont(baseSizeMedium);
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f);
                _textFontBold = FontHelper.GetUnicodeFont(baseSizeMedium, 1);
                _textMediumFont = FontHelper.GetUnicodeFont(baseSizeLarge);
                _textMediumFontBold = FontHelper.GetUnicodeFont(baseSizeLarge, 1);
                _largeFont = FontHelper.GetUnicodeFont(baseSize);
                _largeFontBold = FontHelper.GetUnicodeFont(baseSize, 1);

                // Keeps the memory stream open when document.Close runs, so the bytes can still be
                // read from it afterwards.
                writer.CloseStream = false;
                document.Open();
                // A one-column, full-width table with a single borderless cell holds all four
                // blocks, which stack in the order they are added.
                var layoutTable = new PdfPTable(1) { WidthPercentage = 100 };
                var layoutCell = new PdfPCell { Border = Rectangle.NO_BORDER };

                layoutCell.AddElement(GenerateInvoiceTopInfo(model, imageWidth, imageHeight));
                layoutCell.AddElement(GenerateInvoiceNumber(model));
                layoutCell.AddElement(GenerateInvoiceTable(model));
                layoutCell.AddElement(GenerateFooterData(model));

                layoutTable.AddCell(layoutCell);

                document.Add(layoutTable);
                document.Close();

                byte[] pdf = out1.ToArray();
                out1.Position = 0;
                out1.Dispose();

                writer.Close();

                return pdf;
            }
        }

        /// <summary>
        /// Adds a centred logo row, the company text row, and, only when an issuer exists, a
        /// supplier heading with a thin bottom rule followed by the issuer details.
        /// </summary>
        private static IElement GenerateInvoiceTopInfo(InvoiceReportViewModel model, int logoWidth, int logoHeight)
        {
            var table = new PdfPTable(1) { WidthPercentage = 100 };
            // GetLogoImage never returns null for an empty logo, so this cell always receives an
            // image.
            table.AddCell(new PdfPCell(GetLogoImage(model.CompanyLogo, logoWidth, logoHeight)) { HorizontalAlignment = PdfPCell.ALIGN_CENTER, Border = PdfPCell.NO_BORDER, PaddingBottom = 10 });
            PdfPCell cell = new PdfPCell() { HorizontalAlignment = PdfPCell.ALIGN_LEFT, Border = PdfPCell.NO_BORDER };
            var para = new Paragraph();
            para.Add(new Paragraph(model.CompanyPrtTextA, _textFont) { MultipliedLeading = _textLeading, SpacingAfter = 0 });
            cell.AddElement(para);
            table.AddCell(cell);
            if (model.Issuer != null)
            {
                // Setting BorderWidthBottom on a NO_BORDER cell turns on only the bottom edge,
                // which draws a hairline under the heading.
                PdfPCell cellGenInfoTitleIssue = new PdfPCell() { HorizontalAlignment = PdfPCell.ALIGN_LEFT, Border = PdfPCell.NO_BORDER, BorderWidthBottom = .01f, PaddingTop = 5 };
                cellGenInfoTitleIssue.AddElement(new Paragraph(model.Issuer != null ? Loc.Supplier : " ", _textFontBold));
                table.AddCell(cellGenInfoTitleIssue);
                PdfPCell cellGenInfoDataIssue = new PdfPCell() { HorizontalAlignment = PdfPCell.ALIGN_LEFT, Border = PdfPCell.NO_BORDER };
                cellGenInfoDataIssue.AddElement(new Paragraph(model.IssuerInfo, _textFont) { MultipliedLeading = _textLeading });
                table.AddCell(cellGenInfoDataIssue);
            }

            return table;
        }

        /// <summary>
        /// Builds the bill title, made of a bold localized label followed by AcKeyDisplay in the
        /// regular large font, and then appends the date, VAT, delivery and clerk lines two per
        /// cell.
        /// </summary>
        private static IElement GenerateInvoiceNumber(InvoiceReportViewModel model)
        {
            var fakePhrase = new Chunk(Loc.Receive + " ", _largeFontBold);
            var acKeyDisplay = new Chunk(model.AcKeyDisplay, _largeFont);
            var table = new PdfPTable(1) { WidthPercentage = 100 };
            var title = new Paragraph();
            title.Add(fakePhrase);
            title.Add(acKeyDisplay);
            var cell1 = new PdfPCell(title) { HorizontalAlignment = PdfPCell.ALIGN_LEFT, Border = PdfPCell.NO_BORDER, PaddingTop = 20, PaddingBottom = 4 };
            table.AddCell(cell1);

            var cell2 = new PdfPCell() { HorizontalAlignment = PdfPCell.ALIGN_LEFT, Border = PdfPCell.NO_BORDER };
            table.AddCell(cell2);
            var cell3 = new PdfPCell() { HorizontalAlignment = PdfPCell.ALIGN_LEFT, Border = PdfPCell.NO_BORDER, BorderWidthTop = 4 };
            table.AddCell(cell3);

            // With a null Receiver, both operands of the concatenation are null and the VAT value
            // becomes an empty string; a null Date leaves the value null.
            var tableData = new List<PdfCellModel>
            {
                new PdfCellModel { Text = Loc.Date, Value = model.Date?.ToString(Loc.DateFormat) },
                new PdfCellModel { Text = Loc.VATNumberWithPrefix, Value = model.Receiver?.VATPrefix + model.Receiver?.VAT},
                new PdfCellModel { Text = Loc.Delivery, Value = model.Delivery },
                new PdfCellModel { Text = Loc.Clerk, Value = model.ClerkName}
            };

            // With itemsInCell = 2, these four entries become two rows: Date and VAT in the first,
            // Delivery and Clerk in the second.
            table = GenerateInvoiceDataTable(tableData, table, 2);

            return table;
        }

        /// <summary>
        /// Three columns weighted 5.5:3:3, which works out to about 47.8%, 26.1% and 26.1% of the
        /// width. The first column stacks name, quantity and unit, and the other two hold the unit
        /// price and the line value.
        /// </summary>
        private static IElement GenerateInvoiceTable(InvoiceReportViewModel model)
        {
            var table = new PdfPTable(new float[] { 5.5f, 3, 3 }) { WidthPercentage = 100, SpacingBefore = 15 };
            var horizontalAlignments = new int[3]
            {
                PdfPCell.ALIGN_LEFT,
                PdfPCell.ALIGN_RIGHT,
                PdfPCell.ALIGN_RIGHT
            };
            int count = 0;
            List<string> headers = new List<string>
            {
                Loc.Quantity + " " + Loc.MeasUnit,
                Loc.Price,
                Loc.Value
            };

            // Every header except the last gets a right border, because the last index is
            // headers.Count - 1 = 2, so only the first two columns have dividers.
            foreach (string header in headers)
            {
                table.AddCell(GenerateInvoiceHeaderCell(header, horizontalAlignments[count], count != headers.Count - 1));

                count++;
            }

            // The counter restarts at 1 so that the comparison with model.Items.Count is true only
            // for the final item, and only that row gets a bottom rule.
            count = 1;

            foreach (var item in model.Items)
            {
                var itemPara = new Paragraph { MultipliedLeading = _textLeadingSmall };
                // Name and quantity share one paragraph separated by a newline; the quantity is
                // formatted with n2, so 4 shows as "4.00" followed by the unit.
                itemPara.Add(new Paragraph(item.Name + "\n" + $@"{item.Quantity:n2}" + " " + item.Unit, _textFont) { MultipliedLeading = _textLeadingSmall });

                if (!string.IsNullOrEmpty(item.Note))
                {
                    itemPara.Add(new Paragraph(item.Note, _textFontSmall) { MultipliedLeading = _textLeadingSmall, SpacingBefore = 0 });
                }
                if (!string.IsNullOrEmpty(item.Description))
                {
                    itemPara.Add(new Paragraph(item.Description, _textFontSmall) { MultipliedLeading = _textLeadingSmall, SpacingBefore = 0 });
                }

                // The text is empty and the stacked paragraph is added afterwards, because a cell
                // built this way can hold several paragraphs with different fonts.
                var itemName = GenerateInvoiceBodyCell("", horizontalAlignments[0], count == model.Items.Count);
                itemName.AddElement(itemPara);
                table.AddCell(itemName);
                table.AddCell(GenerateInvoiceBodyCell($@"{item.StockPrice:n2}", horizontalAlignments[1], count == model.Items.Count, _textMediumFont));
                // The line value is computed here rather than taken from the model; for example,
                // StockPrice 2.50 × Quantity 4 gives "10.00".
                table.AddCell(GenerateInvoiceBodyCell($@"{item.StockPrice * item.Quantity:n2}", horizontalAlignments[2], count == model.Items.Count, _textMediumFont));

                count++;
            }

            // The total uses ForPay when MoveGetInSumResponse is present; otherwise it sums
            // StockPrice × Quantity over all items, which matches the per-row values.
            table = AddIdentsTotals(table, $@"{(model.MoveGetInSumResponse != null ? model.MoveGetInSumResponse.ForPay : model.Items.Sum(s => s.StockPrice * s.Quantity)):n2}");

            return table;
        }

        /// <summary>
        /// Collects the plain-text note and then each statement into one paragraph inside a
        /// borderless cell, with a padded empty cell below it.
        /// </summary>
        private static IElement GenerateFooterData(InvoiceReportViewModel model)
        {
            var table = new PdfPTable(1) { WidthPercentage = 100 };
            var signs = new Paragraph(1);

            if (!string.IsNullOrEmpty(model.Note))
            {
                var paraText = new Paragraph { MultipliedLeading = _textLeading, SpacingAfter = 10 };
                paraText.Add(new Phrase(PdfHelper.GetNotePlainText(model.Note), _textFont));
                signs.Add(paraText);
            }

            if (model.Statements.Count > 0)
            {
                for (int i = 0; i < model.Statements.Count; i++)
                {
                    var paraText = new Paragraph();
                    // Only the last statement gets 10 pt of spacing after it, which separates the
                    // statement block from what follows.
                    if (i == model.Statements.Count - 1)
                    {
                        paraText.SpacingAfter = 10;
                    }
                    paraText.MultipliedLeading = _textLeading;
                    paraText.Add(new Phrase(model.Statements[i], _textFont));
                    signs.Add(paraText);
                }
            }

            var cell41 = new PdfPCell { Border = PdfPCell.NO_BORDER };
            cell41.AddElement(signs);
            table.AddCell(cell41);

            var cell42 = new PdfPCell { Border = PdfPCell.NO_BORDER, PaddingTop = 10 };
            table.AddCell(cell42);

            return table;
        }

        private static PdfPCell GenerateHeaderCell(string text, int horizontalAlignment = PdfPCell.ALIGN_LEFT)
        {
            // The header style puts hairlines above and below on a light gray fill, with a minimum
            // height of 16 pt; the invoice variant adds a right edge.
            var cell = new PdfPCell(new Paragraph(text, _textFontBold)) { Border = PdfPCell.NO_BORDER, BorderWidthTop = .2f, BorderWidthBottom = .2f, BackgroundColor = BaseColor.LightGray, HorizontalAlignment = horizontalAlignment, VerticalAlignment = PdfPCell.ALIGN_MIDDLE, MinimumHeight = 16 };
            return cell;
        }

        /// <summary>
        /// When font is null, the cell falls back to _textFont. The paragraph alignment repeats the
        /// cell alignment because text added with AddElement follows the paragraph's alignment, not
        /// the cell's.
        /// </summary>
        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = PdfPCell.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            var cell = new PdfPCell { Border = PdfPCell.NO_BORDER, HorizontalAlignment = horizontalAlignment, VerticalAlignment = PdfPCell.ALIGN_MIDDLE, PaddingTop = 1, PaddingBottom = 3 };
            // A bottom border of 0.2 pt is drawn only when borderBottom is true, which marks the
            // last item row.
            cell.BorderWidthBottom = borderBottom ? .2f : 0;
            cell.AddElement(new Paragraph(text, font == null ? _textFont : font) { MultipliedLeading = _textLeadingSmall, Alignment = horizontalAlignment });

            return cell;
        }

        private static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = PdfPCell.ALIGN_LEFT, bool borderRight = true)
        {
            var cell = GenerateHeaderCell(text, horizontalAlignment);
            cell.BorderWidthRight = borderRight ? .2f : 0;

            return cell;
        }

        private static PdfPCell GenerateInvoiceBodyCell(string text, int horizontalAlignment = PdfPCell.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            var cell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);

            cell.PaddingTop = 5;
            cell.PaddingTop = 3;
            // Top alignment keeps the price and value level with the first line of a multi-line
            // item cell.
            cell.VerticalAlignment = PdfPCell.ALIGN_TOP;

            return cell;
        }
        /// <summary>
        /// Renders a title and its value on one line, with the title in bold and the value in the
        /// regular text font.
        /// </summary>
        private static IElement GenerateInvoiceDataParagraph(string title, string data = null)
        {
            var paragraph = new Paragraph();
            paragraph.MultipliedLeading = _textLeading;
            paragraph.Add(new Chunk(title + " ", _textFontBold));
            paragraph.Add(new Chunk(data, _textFont));

            return paragraph;
        }

        private static PdfPCell GenerateTotalsTableCell(string text, int horizontalAlignment = PdfPCell.ALIGN_LEFT, bool border = false, bool backgroundShade = false)
        {
            var cell = new PdfPCell(new Paragraph(text, backgroundShade ? _textFontBold : border ? _textMediumFontBold : _textMediumFont))
            {
                Border = PdfPCell.NO_BORDER,
                BorderWidthBottom = border ? .2f : 0,
                BorderWidthTop = border ? .2f : 0,
                VerticalAlignment = PdfPCell.ALIGN_MIDDLE,
                HorizontalAlignment = horizontalAlignment,
                PaddingTop = border ? 6 : 3,
                PaddingBottom = border ? 6 : 3
            };

            if (backgroundShade)
            {
                cell.BackgroundColor = LIGHT_SHADE;
            }

            return cell;
        }

        /// <summary>
        /// Decodes a base64 logo and shrinks it to fit within the bounds minus 15 pt. An empty
        /// value yields a blank 16×16 bitmap instead.
        /// </summary>
        private static Image GetLogoImage(string base64, int maxWidth, int maxHeight)
        {
            if (string.IsNullOrEmpty(base64))
            {
                return Image.GetInstance((byte[])new System.Drawing.ImageConverter().ConvertTo(new System.Drawing.Bitmap(16, 16), typeof(byte[])));
            }

            var img = Image.GetInstance(Convert.FromBase64String(base64));


            img.SetDpi(300, 300);

            // Only when the image is smaller than both limits is it shrunk just by the 15 pt
            // margin: a 120×80 image at bounds 170×100 is fit to 105×65.
            if (img.Width < maxWidth && img.Height < maxHeight)
            {
                img.ScaleToFit(img.Width - 15, img.Height - 15);
                return img;
            }

            // ScaleToFit keeps the aspect ratio: a 400×200 image fit to 155×85 scales by
            // min(0.3875, 0.425) and comes out at 155×77.5.
            img.ScaleToFit(maxWidth - 15, maxHeight - 15);

            return img;
        }

        /// <summary>
        /// Groups the data lines so that every itemsInCell entries form one cell, and adds each
        /// full cell as a new row of the one-column table passed in.
        /// </summary>
        private static PdfPTable GenerateInvoiceDataTable(List<PdfCellModel> data, PdfPTable table, int itemsInCell)
        {
            var cell = CreatePdfCell();

            int count = 0;

            foreach (var pdfCell in data)
            {
                cell.AddElement(GenerateInvoiceDataParagraph(pdfCell.Text, pdfCell.Value));

                count++;

                if (count == itemsInCell)
                {
                    table.AddCell(cell);
                    cell = CreatePdfCell();
                    count = 0;
                }
            }

            return table;
        }

        private static PdfPCell CreatePdfCell()
        {
            var cell = new PdfPCell { HorizontalAlignment = PdfPCell.ALIGN_LEFT, Border = PdfPCell.NO_BORDER };
            return cell;
        }

        /// <summary>
        /// Adds one three-cell row under the item columns: the bold total label, an empty price
        /// cell, and the bold total right-aligned under the value column.
        /// </summary>
        private static PdfPTable AddIdentsTotals(PdfPTable table, string value)
        {
            table.AddCell(GenerateItemSumBodyCell(Loc.Total, horizontalAlignment: PdfPCell.ALIGN_LEFT, borderBottom: false, font: _textFontBold));
            table.AddCell(GenerateItemSumBodyCell("", horizontalAlignment: PdfPCell.ALIGN_LEFT, borderBottom: false));
            table.AddCell(GenerateItemSumBodyCell(value, horizontalAlignment: PdfPCell.ALIGN_RIGHT, borderBottom: false, font: _textFontBold));

            return table;
        }

        /// <summary>
        /// Like a body cell, but with 5 pt of top padding and top alignment so the totals row sits
        /// a little apart from the last item row.
        /// </summary>
        private static PdfPCell GenerateItemSumBodyCell(string text, int horizontalAlignment = PdfPCell.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            var cell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);
            cell.PaddingTop = 5;
            cell.VerticalAlignment = PdfPCell.ALIGN_TOP;
            return cell;
        }
    }
}
