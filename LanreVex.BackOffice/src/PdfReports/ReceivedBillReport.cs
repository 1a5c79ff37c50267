/*
 * Builds a one-document PDF receipt for received goods from an InvoiceReportViewModel and returns
 * it as bytes. Generate sets the shared static fonts, opens an iTextSharp document on a memory
 * buffer and adds five full-width tables in order: company header, receiver and invoice data, the
 * receipt title, the item grid with totals, and notes. Every Generate* helper reads the static
 * font and leading fields, so they only render correctly after Generate has assigned the fonts.
 * Small cell factories give header, body and totals cells a shared look of hairline borders and
 * compact padding.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using static LanreVex_Data.Localizations.Localizer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ZXing;
using Font = iTextSharp.text.Font;

namespace LanreVex.BackOffice.PdfReports
{
    public class ReceivedBillReport
    {
        /// <summary>
        /// Light grey (240,240,240) used as the shaded background of totals cells when
        /// backgroundShade is requested.
        /// </summary>
        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);

        /// <summary>
        /// Multiplier of font size for line spacing in text blocks, so 7.7 pt text gets about 10 pt
        /// between baselines.
        /// </summary>
        private static float _textLeading = 1.3f;
        /// <summary>
        /// Tighter spacing for table rows: 1.0 × font size, e.g. 7.7 pt lines for body text.
        /// </summary>
        private static float _textLeadingSmall = 1.0f;
        /// <summary>
        /// Static fonts shared by all helpers; Generate reassigns them on every call before any
        /// content is built, and a helper run earlier would see null.
        /// </summary>
        private static Font _textFont;
        private static Font _textFontBold;
        private static Font _textFontSmall;
        private static Font _largeFont;
        private static Font _largeFontBold;

        /// <summary>
        /// Returns null for a null model; otherwise the complete PDF bytes.
        /// </summary>
        public static byte[] Generate(InvoiceReportViewModel model, bool isVATObligee)
        {
            if (model == null)
            {
                return null;
            }

            using (MemoryStream buffer = new MemoryStream())
            {
                Document document = new Document();
                // Margins are left, right, top, bottom in points; the wider left margin of 55
                // leaves room at the binding side.
                document.SetMargins(55, 28, 22, 22);
                PdfWriter writer = PdfWriter.GetInstance(document, buffer);
                // The page event handler is attached before Open so it receives events for every
                // page.
                writer.PageEvent = new InvoiceWiterEvents(null, true);
                // Style argument 0 is normal and 1 is bold; sizes are in points, 7.7 for body
                // text, 6.5 for secondary lines and 16 for the receipt title.
                _textFont = FontHelper.GetUnicodeFont(7.7f, 0, false, false);
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f, 0, false, false);
                _textFontBold = FontHelper.GetUnicodeFont(7.7f, 1, false, false);
                _largeFont = FontHelper.GetUnicodeFont(16, 0, false, false);
                _largeFontBold = FontHelper.GetUnicodeFont(16, 1, false, false);
                // Keeps the writer from closing the MemoryStream when the document closes, so the
                // buffer can still be read afterwards.
                writer.CloseStream = false;
                document.Open();

                // Sections are added top to bottom in this order; reordering these calls reorders
                // the printed page.
                document.Add(GenerateInvoiceTopInfo(model));
                document.Add(GenerateReceiverData(model));
                document.Add(GenerateInvoiceNumber(model));
                document.Add(GenerateInvoiceTable(model));
                document.Add(GenerateNoteData(model));

                // Closing the document flushes the last page into the buffer; ToArray must come
                // after this or the PDF is incomplete.
                document.Close();
                var file = buffer.ToArray();
                buffer.Position = 0;
                buffer.Dispose();

                writer.Close();

                return file;
            }
        }

        /// <summary>
        /// Two-column row at 70/30 width: logo on the left, two company text blocks on the right.
        /// </summary>
        private static IElement GenerateInvoiceTopInfo(InvoiceReportViewModel model)
        {
            PdfPTable tableAuth = new PdfPTable(new float[] { 7f, 3f })
            {
                WidthPercentage = 100
            };

            // The false argument keeps the logo at its own scaled size rather than stretching it
            // to the cell width.
            PdfPCell cellLogo = new PdfPCell(GetLogoImage(model.CompanyLogo), false)
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_TOP,
                Border = 0
            };
            tableAuth.AddCell(cellLogo);

            PdfPCell cellInfo = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
            };

            Paragraph paragraphInfo = new Paragraph();

            // The first company text gets 5 pt spacing after it to separate it from the smaller
            // second text.
            paragraphInfo.Add(new Paragraph(model.CompanyPrtTextA, _textFont)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_LEFT,
                SpacingAfter = 5,

            });

            paragraphInfo.Add(new Paragraph(model.CompanyPrtTextB, _textFontSmall)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_LEFT,
            });

            cellInfo.AddElement(paragraphInfo);
            tableAuth.AddCell(cellInfo);

            return tableAuth;
        }

        /// <summary>
        /// Left cell holds issuer text, right cell holds labelled date, invoice number, optional
        /// issue date, VAT number and clerk, in a 60/40 split with 30 pt above.
        /// </summary>
        public static IElement GenerateReceiverData(InvoiceReportViewModel model)
        {
            PdfPTable tableAuth = new PdfPTable(new float[] { 6f, 4f })
            {
                WidthPercentage = 100,
                SpacingBefore = 30f
            };


            // The check is on Issuer but IssuerInfo is printed; the right padding of 60 keeps
            // issuer text away from the data column.
            if (model.Issuer != null)
            {
                PdfPCell cellInfo = new PdfPCell()
                {
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    Border = 0,
                    PaddingRight = 60,
                };
                cellInfo.AddElement(new Paragraph(model.IssuerInfo, _textFont) { MultipliedLeading = _textLeading });
                tableAuth.AddCell(cellInfo);
            }
            else
            {
                // An empty borderless cell fills the left column so the data cell still lands in
                // the right column.
                tableAuth.AddCell(new PdfPCell() { Border = 0 });
            }

            PdfPCell cellData = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };

            cellData.AddElement(GenerateInvoiceDataParagraph(Loc.Date, model.Date?.ToString(Loc.DateFormat)));
            cellData.AddElement(GenerateInvoiceDataParagraph(Loc.Invoice, model.OrderNumber));

            // The issue-date line only appears when IssueDate has a value.
            if (model.IssueDate != null)
                cellData.AddElement(GenerateInvoiceDataParagraph(Loc.Date, model.IssueDate?.ToString(Loc.DateFormat)));

            // String concatenation turns null parts into empty text, so with no Issuer the label
            // prints with an empty value.
            cellData.AddElement(GenerateInvoiceDataParagraph(Loc.VATNumberWithPrefix, model.Issuer?.VATPrefix + model.Issuer?.VAT));
            cellData.AddElement(GenerateInvoiceDataParagraph(Loc.Clerk, model.ClerkName));

            tableAuth.AddCell(cellData);


            return tableAuth;
        }

        /// <summary>
        /// One borderless full-width cell holding the note, then each statement as its own
        /// paragraph; with neither, an empty cell is still added, keeping the 30 pt gap.
        /// </summary>
        private static IElement GenerateNoteData(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(1)
            {
                WidthPercentage = 100,
                SpacingBefore = 30f,
            };

            Paragraph para = new Paragraph(1);

            if (!string.IsNullOrEmpty(model.Note))
            {
                Paragraph note = new Paragraph() { SpacingAfter = 10 };
                note.MultipliedLeading = _textLeading;
                // The stored note passes through PdfHelper.GetNotePlainText before being rendered
                // in the body font, with 10 pt after it to separate it from statements.
                note.Add(new Phrase(PdfHelper.GetNotePlainText(model.Note), _textFont));

                para.Add(note);
            }

            if (model.Statements.Count > 0)
                foreach (var statement in model.Statements)
                {
                    Paragraph stmt = new Paragraph();
                    stmt.MultipliedLeading = _textLeading;
                    stmt.Add(new Phrase(statement, _textFont));

                    para.Add(stmt);
                }

            PdfPCell cell = new PdfPCell()
            {
                Border = 0
            };

            cell.AddElement(para);


            table.AddCell(cell);
            return table;
        }


        /// <summary>
        /// Builds one "Label value" line: the title in bold followed by a space, then the value in
        /// the regular font.
        /// </summary>
        private static IElement GenerateInvoiceDataParagraph(string title, string data = null)
        {
            Paragraph para = new Paragraph()
            {
                MultipliedLeading = _textLeading
            };

            para.Add(new Chunk(title + " ", _textFontBold));
            para.Add(new Chunk(data, _textFont));

            return para;
        }

        /// <summary>
        /// Large title with the invoice number when FiscalDate has a value, otherwise AcKeyDisplay,
        /// laid out in three columns at 6:4:5.
        /// </summary>
        private static IElement GenerateInvoiceNumber(InvoiceReportViewModel model)
        {
            Chunk cTitleNumber = new Chunk(Loc.Receive + " ", _largeFontBold);

            Chunk cTitleNumberValue = new Chunk(model.FiscalDate.HasValue ? model.InvoiceNumber : model.AcKeyDisplay, _largeFont);

            // Six cells fill two rows: the first row draws a continuous 1 pt rule under the title
            // across the full width, the second row adds a 6 pt top border under the first column
            // only.
            PdfPTable table = new PdfPTable(new float[] { 6f, 4f, 5f })
            {
                WidthPercentage = 100
            };

            Phrase phrase = new Paragraph();
            phrase.Add(cTitleNumber);
            phrase.Add(cTitleNumberValue);

            // Border is set to 0 before the widths; assigning a non-zero border width then
            // switches that one side back on, so initializer order matters here.
            var cell = new PdfPCell(phrase)
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 1,
                PaddingTop = 20,
                PaddingBottom = 8
            };
            table.AddCell(cell);

            PdfPCell cellSpace = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,

                BorderWidthBottom = 1,
            };
            table.AddCell(cellSpace);

            table.AddCell(new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 1,
                PaddingBottom = 5,
            });

            table.AddCell(new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthTop = 6,
            });
            table.AddCell(new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            });

            table.AddCell(new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            });
            return table;
        }

        /// <summary>
        /// Six columns at 3:4.5:1.7:1.3:2:3 (total 15.5, so the title column gets about 29% of the
        /// width): header row, one row per item, then a totals row.
        /// </summary>
        private static IElement GenerateInvoiceTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 3f, 4.5f, 1.7f, 1.3f, 2f, 3f });

            table.WidthPercentage = 100;
            table.SpacingBefore = 20f;

            // HEADER

            int[] columnAlign = new int[] { 0, 0, 2, 0, 2, 2, 2, 2 };
            // Values 0 and 2 are iText left and right alignment; numeric columns are right
            // aligned, and index 7 is used for the value column.
            int columnCounter = 0;
            var headers = new List<string>() { Loc.Ident, Loc.Title, Loc.Quantity, Loc.MeasUnit, Loc.Price, Loc.Value };

            foreach (var column in headers)
            {
                // Every header but the last gets a right hairline, giving separators between
                // columns without one at the outer edge.
                table.AddCell(GenerateInvoiceHeaderCell(column, columnAlign[columnCounter],
                    columnCounter != headers.Count - 1));
                columnCounter++;
            }

            // Restarted at 1 so that columnCounter equals Items.Count only on the last item, which
            // alone gets a bottom border closing the grid.
            columnCounter = 1;
            // ITEMS
            foreach (var item in model.Items)
            {
                table.AddCell(GenerateInvoiceBodyCell(item.Ident.ToString(), columnAlign[0], columnCounter == model.Items.Count));

                // Name, then optional note and description in the smaller font are stacked in one
                // cell; empty note or description adds no line.
                Paragraph para = new Paragraph() { MultipliedLeading = _textLeadingSmall };
                para.Add(new Paragraph(item.Name, _textFont) { MultipliedLeading = _textLeadingSmall });

                if (!string.IsNullOrEmpty(item.Note))
                    para.Add(new Paragraph(item.Note, _textFontSmall) { MultipliedLeading = _textLeadingSmall, SpacingBefore = 0 });

                if (!string.IsNullOrEmpty(item.Description))
                    para.Add(new Paragraph(item.Description, _textFontSmall) { MultipliedLeading = _textLeadingSmall, SpacingBefore = 0 });

                var cell = GenerateInvoiceBodyCell("", columnAlign[1], columnCounter == model.Items.Count);
                cell.AddElement(para);

                table.AddCell(cell);

                // n2 uses the current culture, e.g. 1234.5 prints as "1,234.50" under en-US.
                var qty = $"{item.Quantity:n2}";

                table.AddCell(GenerateInvoiceBodyCell(qty, columnAlign[2], columnCounter == model.Items.Count)); 
                table.AddCell(GenerateInvoiceBodyCell(item.Unit, columnAlign[3], columnCounter == model.Items.Count));
                table.AddCell(GenerateInvoiceBodyCell($"{item.StockPrice:n2}", columnAlign[4], columnCounter == model.Items.Count));
                // Line value is computed here as StockPrice × Quantity, e.g. 2.5 × 4 prints
                // "10.00".
                table.AddCell(GenerateInvoiceBodyCell($"{item.StockPrice * item.Quantity:n2}", columnAlign[7], columnCounter == model.Items.Count));
                columnCounter++;
            }

            // Totals row has no borders; only the label, summed quantity and total value carry
            // text, the other three cells stay empty.
            table.AddCell(GenerateItemSumBodyCell(Loc.Total, columnAlign[0], false, _textFontBold));
            table.AddCell(GenerateItemSumBodyCell("", columnAlign[0]));
            table.AddCell(GenerateItemSumBodyCell($"{model.Items.Sum(s => s.Quantity):n2}", columnAlign[2], false, _textFontBold));
            table.AddCell(GenerateItemSumBodyCell("", columnAlign[0]));
            table.AddCell(GenerateItemSumBodyCell("", columnAlign[0]));
            // Uses ForPay from MoveGetInSumResponse when present; if the response or ForPay is
            // null it falls back to the sum of StockPrice × Quantity. With no items both sums are
            // zero.
            table.AddCell(GenerateItemSumBodyCell($"{model.MoveGetInSumResponse?.ForPay ?? model.Items.Sum(s => s.StockPrice * s.Quantity):n2}", columnAlign[2], false, _textFontBold));

            return table;
        }

        /// <summary>
        /// Grey header band with 0.2 pt top and bottom lines and at least 16 pt height.
        /// </summary>
        private static PdfPCell GenerateHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT)
        {
            PdfPCell cell = new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = PdfPCell.NO_BORDER,
                BorderWidthTop = 0.2f,
                BorderWidthBottom = 0.2f,
                BackgroundColor = BaseColor.LightGray,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                MinimumHeight = 16f
            };
            return cell;
        }

        /// <summary>
        /// Text is added as an element, which puts the cell in composite mode where the cell's own
        /// alignment is ignored, so the paragraph also gets the alignment. A null font falls back
        /// to the regular body font.
        /// </summary>
        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            PdfPCell cell = new PdfPCell()
            {
                Border = PdfPCell.NO_BORDER,
                BorderWidthBottom = borderBottom ? 0.2f : 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                PaddingTop = 1f,
                PaddingBottom = 3f
            };

            cell.AddElement(new Paragraph(text, font ?? _textFont)
            {
                MultipliedLeading = _textLeadingSmall,
                Alignment = horizontalAlignment
            });

            return cell;
        }

        /// <summary>
        /// Adds a 0.2 pt right separator unless borderRight is false.
        /// </summary>
        private static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderRight = true)
        {
            PdfPCell cell = GenerateHeaderCell(text, horizontalAlignment);
            cell.BorderWidthRight = borderRight ? 0.2f : 0;
            return cell;
        }

        /// <summary>
        /// Top alignment keeps short cells level with the first line of a multi-line name cell in
        /// the same row.
        /// </summary>
        private static PdfPCell GenerateInvoiceBodyCell(string text, int horizontalAlignment = 0, bool borderBottom = false)
        {
            PdfPCell cell = GenerateBodyCell(text, horizontalAlignment, borderBottom);

            cell.PaddingTop = 5f;
            cell.PaddingTop = 3f;
            cell.VerticalAlignment = Element.ALIGN_TOP;

            return cell;
        }

        /// <summary>
        /// Bold cell for totals; border turns on top and bottom hairlines and doubles padding from
        /// 3 to 6, and shading adds the light grey background plus 5 pt left padding.
        /// </summary>
        private static PdfPCell GenerateTotalsTableCell(string text, int horizontalAlignment = 0, bool border = false, bool backgroundShade = false)
        {
            PdfPCell cell = new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = PdfPCell.NO_BORDER,
                BorderWidthBottom = border ? 0.2f : 0,
                BorderWidthTop = border ? 0.2f : 0,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = horizontalAlignment,
                PaddingTop = border ? 6 : 3,
                PaddingBottom = border ? 6 : 3
            };

            if (backgroundShade)
            {
                cell.BackgroundColor = LIGHT_SHADE;
                cell.PaddingLeft = 5;
            }

            return cell;
        }

        /// <summary>
        /// With no data a blank 16×16 bitmap is encoded through ImageConverter so the logo cell
        /// always gets an image; otherwise the Base64 text is decoded.
        /// </summary>
        private static iTextSharp.text.Image GetLogoImage(string base64)
        {
            if (string.IsNullOrEmpty(base64))
            {
                byte[] bytes = (byte[])new System.Drawing.ImageConverter().ConvertTo(new Bitmap(16, 16), typeof(byte[]));
                return iTextSharp.text.Image.GetInstance(bytes);

            }
            iTextSharp.text.Image logo = iTextSharp.text.Image.GetInstance(Convert.FromBase64String(base64));

            logo.SetDpi(300, 300);

            var targetWidth = 300;
            var targetHeight = 120;

            // Images under 300×120 are shrunk to fit 15 less in each direction, e.g. 200×80 fits
            // 185×65 at factor 0.8125, giving 162.5×65. Larger ones fit 285×105, e.g. 600×200
            // becomes 285×95. ScaleToFit keeps the aspect ratio.
            if (logo.Width < targetWidth && logo.Height < targetHeight)
            {
                logo.ScaleToFit(logo.Width - 15, logo.Height - 15);
            }
            else
            {
                logo.ScaleToFit(targetWidth - 15, targetHeight - 15);
            }
            return logo;
        }

        /// <summary>
        /// Encodes the text as a 100×100 pixel QR code with no quiet-zone margin, converts it to
        /// PNG bytes, scales it into 85×85 pt and aligns it right.
        /// </summary>
        private static iTextSharp.text.Image GetQRImage(string qrCode)
        {
            var writer = new BarcodeWriter();

            writer.Options = new ZXing.QrCode.QrCodeEncodingOptions
            {
                Width = 100,
                Height = 100,
                Margin = 0,
                PureBarcode = true
            };

            writer.Format = ZXing.BarcodeFormat.QR_CODE;

            iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(ImageHelper.ToBytes(new Bitmap(writer.Write(qrCode)), System.Drawing.Imaging.ImageFormat.Png));
            image.ScaleToFit(85f, 85f);

            image.Alignment = iTextSharp.text.Image.ALIGN_RIGHT;

            return image;
        }

        /// <summary>
        /// Body cell with 5 pt top padding and top alignment; the optional font lets totals use
        /// bold.
        /// </summary>
        private static PdfPCell GenerateItemSumBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            PdfPCell cell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);
            cell.PaddingTop = 5f;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            return cell;
        }
    }
}
