/*
 * Builds a wholesale order form as a PDF with iTextSharp and returns its bytes. Generate opens a
 * document over a memory stream and rebuilds the shared static fonts. It then appends block
 * builders in a fixed top-to-bottom order: logo and company text, buyer and recipient, order data,
 * order-form number, header text, item table with totals, per-unit summary, then note and
 * statements. Every builder and cell factory reads the static font and leading fields, so those
 * fonts must be assigned before any builder runs. The cell factories are layered: basic header and
 * body cells are adjusted by the invoice, totals and sum variants.
 */
using Cyrillic.Convert;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ZXing;
using ZXing.QrCode;
using Font = iTextSharp.text.Font;
using Image = iTextSharp.text.Image;

namespace LanreVex.BackOffice.PdfReports
{
    public class WholesaleOrderForm
    {
        /// <summary>
        /// Light grey background used by shaded totals cells.
        /// </summary>
        static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        /// <summary>
        /// Line-height multiplier for general text paragraphs; item rows use the tighter value
        /// below.
        /// </summary>
        static float _textLeading = 1.3f;
        static float _textLeadingSmall = 1f;

        /// <summary>
        /// Null until the first Generate call assigns them, and reassigned on every call, so
        /// builders only work after Generate has set them.
        /// </summary>
        static iTextSharp.text.Font _textFont;
        static iTextSharp.text.Font _textFontBold;
        static iTextSharp.text.Font _textFontSmall;
        static iTextSharp.text.Font _largeFont;
        static iTextSharp.text.Font _largeFontBold;

        #region Generate Document
        /// <summary>
        /// Returns null for a null model; otherwise lays out the whole form and returns the
        /// finished PDF bytes.
        /// </summary>
        public static byte[] Generate(InvoiceReportViewModel model)
        {
            if (model == null)
                return null;

            using (MemoryStream ms = new MemoryStream())
            {
                Document document = new Document();
                // iTextSharp order is left, right, top, bottom, so the wider 55pt margin is on the
                // left.
                document.SetMargins(55, 28, 22, 22);
                PdfWriter writer = PdfWriter.GetInstance(document, ms);

                _textFont = FontHelper.GetUnicodeFont(7.7f, 0, false, false);
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f, 0, false, false);
                _textFontBold = FontHelper.GetUnicodeFont(7.7f, 1, false, false);

                _largeFont = FontHelper.GetUnicodeFont(16f, 0, false, false);
                _largeFontBold = FontHelper.GetUnicodeFont(16f, 1, false, false);

                // Stops the writer from closing the memory stream when the document closes, so the
                // stream stays owned by the using block.
                writer.CloseStream = false;

                document.Open();

                // The order of these Add calls is the vertical order of the blocks on the page.
                document.Add(GenerateInvoiceTopInfo(model));
                document.Add(GenerateReceiverData(model));
                document.Add(GenerateInvoiceData(model));
                document.Add(GenerateInvoiceNumber(model));
                document.Add(GenerateHeaderText(model));
                document.Add(GenerateInvoiceTable(model));
                document.Add(GenerateMeasurementGroupsTable(model));
                document.Add(GenerateReferenceData(model));

                // Closing the document writes out the PDF, so the bytes are read only after this
                // call.
                document.Close();

                byte[] bytes = ms.ToArray();
                ms.Position = 0;
                ms.Dispose();
                writer.Close();

                return bytes;
            }
        }

        /// <summary>
        /// Full-width two-column borderless row: logo on the left, two right-aligned company text
        /// paragraphs on the right.
        /// </summary>
        private static IElement GenerateInvoiceTopInfo(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(2)
            {
                WidthPercentage = 100,
            };

            PdfPCell imageCell = new PdfPCell(GetLogoImage(model.CompanyLogo))
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_TOP,
                Border = 0
            };

            table.AddCell(imageCell);

            PdfPCell priceCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_RIGHT,
                Border = 0
            };

            Paragraph invoiceData = new Paragraph();
            // The first company text is body size with 5pt below it; the second follows in the
            // smaller font.
            invoiceData.Add(new Paragraph(model.CompanyPrtTextA, _textFont)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_RIGHT,
                SpacingAfter = 5
            });

            invoiceData.Add(new Paragraph(model.CompanyPrtTextB, _textFontSmall)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_RIGHT
            });

            priceCell.AddElement(invoiceData);

            table.AddCell(priceCell);

            return table;
        }

        /// <summary>
        /// Two-by-two table: a title row with a thin bottom rule, then a data row. Each column
        /// shows its label and data only when its object is non-null; otherwise placeholder cells
        /// keep all four cells present, because a table row is only drawn once it is complete.
        /// </summary>
        public static IElement GenerateReceiverData(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(2)
            {
                WidthPercentage = 100
            };

            PdfPCell titleCell = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 0.01f,
                PaddingTop = 15f
            };
            // A single space instead of the label keeps the title cell's height and rule when
            // there is no buyer.
            titleCell.AddElement(new Paragraph(model.Receiver != null ? LanreVex_Data.Localizations.Localizer.Loc.Buyer : " ", _textFontSmall));
            table.AddCell(titleCell);

            titleCell = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 0.01f,
                PaddingTop = 15f
            };
            titleCell.AddElement(new Paragraph(model.ThirdPerson != null ? LanreVex_Data.Localizations.Localizer.Loc.Recipient : " ", _textFontSmall));
            table.AddCell(titleCell);

            if (model.Receiver != null)
            {
                table.AddCell(GeneratePartnerDataCell(model));
            }
            else
            {
                table.AddCell(new PdfPCell
                {
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    Border = 0,
                    PaddingRight = 50f
                });
            }

            if (model.ThirdPerson != null)
            {
                table.AddCell(GenerateThirdPartyDataCell(model));
            }
            else
            {
                table.AddCell(new PdfPCell
                {
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    Border = 0
                });
            }

            return table;
        }

        /// <summary>
        /// Six label/value entries packed two per cell give three cells, one full row of this
        /// three-column table. Date and a blank go in the first cell, the two order entries in the
        /// second, and delivery and clerk in the third.
        /// </summary>
        private static IElement GenerateInvoiceData(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(3)
            {
                WidthPercentage = 100,
                SpacingBefore = 25f
            };

            List<PdfCellModel> cells = new List<PdfCellModel>
            {
                new PdfCellModel { Text = LanreVex_Data.Localizations.Localizer.Loc.Date, Value = model.Date?.ToString(LanreVex_Data.Localizations.Localizer.Loc.DateFormat) },
                new PdfCellModel { Text = string.Empty, Value = string.Empty },
                new PdfCellModel { Text = LanreVex_Data.Localizations.Localizer.Loc.Order, Value = model.OrderNumber + " " + (model.IssueDate == null ? string.Empty : "/" + model.IssueDate?.ToString(LanreVex_Data.Localizations.Localizer.Loc.DateFormat)) },
                new PdfCellModel { Text = LanreVex_Data.Localizations.Localizer.Loc.OrderForm, Value = model.DeliveryNumber + " " + (model.OrderFormDate == null ? string.Empty : "/" + model.OrderFormDate?.ToString(LanreVex_Data.Localizations.Localizer.Loc.DateFormat)) },
                new PdfCellModel { Text = LanreVex_Data.Localizations.Localizer.Loc.Delivery, Value = model.Delivery },
                new PdfCellModel { Text = LanreVex_Data.Localizations.Localizer.Loc.Clerk, Value = model.ClerkName }
            };

            return GenerateInvoiceDataTable(cells, table, 2);
        }

        private static IElement GenerateHeaderText(InvoiceReportViewModel model)
        {
            return new Paragraph(model.Header, _textFont)
            {
                SpacingBefore = 15
            };
        }

        /// <summary>
        /// One line with the bold title and a trailing space, followed by the value in the regular
        /// font.
        /// </summary>
        private static IElement GenerateInvoiceDataParagraph(string title, string data = null)
        {
            Paragraph cell = new Paragraph { MultipliedLeading = _textLeading };
            cell.Add(new Chunk(title + " ", _textFontBold));
            cell.Add(new Chunk(data, _textFont));
            return cell;
        }

        /// <summary>
        /// Three columns weighted 7:4:4. Row one holds the large title and number and two empty
        /// cells, all with a 1pt bottom border. Setting a side width after Border = 0 turns that
        /// side back on in iTextSharp, so the rule spans the width. Row two is three empty cells,
        /// the first with a 6pt top border, and completes the six cells the table needs.
        /// </summary>
        private static IElement GenerateInvoiceNumber(InvoiceReportViewModel model)
        {
            Chunk invoiceNumberTitle = new Chunk(LanreVex_Data.Localizations.Localizer.Loc.OrderForm + " ", _largeFontBold);
            Chunk invoiceNumber = new Chunk(model.AcKeyDisplay, _largeFont);
            PdfPTable table = new PdfPTable(new float[] { 7, 4, 4 })
            {
                WidthPercentage = 100f,
            };

            Phrase invoiceNumberParagraph = new Paragraph();
            invoiceNumberParagraph.Add(invoiceNumberTitle);
            invoiceNumberParagraph.Add(invoiceNumber);

            PdfPCell cell = new PdfPCell(invoiceNumberParagraph)
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 1f,
                PaddingTop = 20f,
                PaddingBottom = 8f
            };

            table.AddCell(cell);

            PdfPCell cellLang = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 1f,
            };

            table.AddCell(cellLang);

            table.AddCell(new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 1f,
                PaddingBottom = 5f
            });

            table.AddCell(new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthTop = 6f,
            });

            table.AddCell(new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
            });

            table.AddCell(new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
            });

            return table;
        }

        private static IElement GenerateInvoiceTable(InvoiceReportViewModel model)
        {
            // Columns: ident, title and notes, quantity, unit, weighted 2:4.5:2:1.5.
            PdfPTable table = new PdfPTable(new float[] { 2f, 4.5f, 2f, 1.5f })
            {
                WidthPercentage = 100,
                SpacingBefore = 20f
            };

            int[] horizontalAlignments = new int[] { Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_LEFT };

            int counter = 0;
            List<string> titles = new List<string>
            {
                LanreVex_Data.Localizations.Localizer.Loc.Ident,
                LanreVex_Data.Localizations.Localizer.Loc.Title,
                LanreVex_Data.Localizations.Localizer.Loc.Quantity,
                LanreVex_Data.Localizations.Localizer.Loc.MeasUnit
            };

            foreach (string title in titles)
            {
                // Every header cell except the last gets a thin right divider.
                table.AddCell(GenerateInvoiceHeaderCell(title, horizontalAlignments[counter], counter == titles.Count - 1 ? false : true));
                counter++;
            }

            // Restarting at 1 lets counter equal Items.Count exactly on the last item, which alone
            // gets a bottom rule.
            counter = 1;

            foreach (InvoiceItemDataViewModel item in model.Items)
            {
                PdfPCell cell;
                table.AddCell(GenerateInvoiceBodyCell(item.Ident.ToString(), horizontalAlignments[0], counter == model.Items.Count));

                // The name is followed by the optional note and description in the small font; an
                // empty or null note or description adds nothing.
                Paragraph paragraph = new Paragraph { MultipliedLeading = _textLeadingSmall };
                paragraph.Add(new Paragraph(item.Name, _textFont) { MultipliedLeading = _textLeadingSmall });
                if (!string.IsNullOrEmpty(item.Note))
                {
                    paragraph.Add(new Paragraph(item.Note, _textFontSmall) { MultipliedLeading = _textLeadingSmall, SpacingBefore = 0 });
                }
                if (!string.IsNullOrEmpty(item.Description))
                {
                    paragraph.Add(new Paragraph(item.Description, _textFontSmall) { MultipliedLeading = _textLeadingSmall, SpacingBefore = 0 });
                }
                // The cell is made with empty text and the stacked paragraph is added after it.
                cell = GenerateInvoiceBodyCell("", horizontalAlignments[1], counter == model.Items.Count);
                cell.AddElement(paragraph);

                table.AddCell(cell);
                // The n2 format gives two decimals with group separators in the current culture,
                // for example 1234.5 as 1,234.50 in English cultures.
                table.AddCell(GenerateInvoiceBodyCell($"{item.Quantity:n2}", horizontalAlignments[2], counter == model.Items.Count));
                table.AddCell(GenerateInvoiceBodyCell(item.Unit, horizontalAlignments[3], counter == model.Items.Count));

                counter++;
            }

            // The total row sums all item quantities; with no items it shows 0.00.
            table = AddIdentsTotals(table, $"{model.Items.Sum(s => s.Quantity):n2}");

            return table;
        }

        /// <summary>
        /// Summary of quantities per unit. Items are grouped by Unit in order of first appearance;
        /// each group takes its name from its first item's UnitName and sums quantities. For
        /// example, kg items of 2 and 3.5 and one pc item of 4 give the rows kg 5.50 and pc 4.00.
        /// </summary>
        private static IElement GenerateMeasurementGroupsTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 2f, 6f, 2f })
            {
                WidthPercentage = 100,
                SpacingBefore = 10f
            };

            int[] horizontalAlignments = new int[] { Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT };

            int counter = 0;
            foreach (string title in new List<string> { LanreVex_Data.Localizations.Localizer.Loc.MainMeasurementUnits.ToUpperInvariant(), LanreVex_Data.Localizations.Localizer.Loc.Title, LanreVex_Data.Localizations.Localizer.Loc.Quantity })
            {
                table.AddCell(GenerateHeaderCell(title, horizontalAlignments[counter]));
                counter++;
            }

            var groupedItems = model.Items.GroupBy(x => x.Unit).Select(s => new ItemGroupByMeasurementViewModel
            {
                Unit = s.First().Unit,
                Name = s.First().UnitName,
                Quantity = s.Sum(ss => ss.Quantity),
            });

            counter = 1;
            if (groupedItems != null)
            {
                foreach (ItemGroupByMeasurementViewModel item in groupedItems)
                {
                    // Only the final group row gets the thin bottom rule.
                    table.AddCell(GenerateBodyCell(item.Unit, horizontalAlignments[0], counter == groupedItems.Count()));
                    table.AddCell(GenerateBodyCell(item.Name, horizontalAlignments[1], counter == groupedItems.Count()));
                    table.AddCell(GenerateBodyCell($"{item.Quantity:n2}", horizontalAlignments[2], counter == groupedItems.Count()));
                    counter++;
                }
            }

            return table;
        }

        /// <summary>
        /// Two columns weighted 4:2. The left cell stacks the note, turned into plain text by
        /// PdfHelper, and then each statement as its own paragraph; the right cell is left empty.
        /// </summary>
        private static IElement GenerateReferenceData(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 4, 2 })
            {
                WidthPercentage = 100,
                SpacingBefore = 10
            };

            Paragraph referenceParagraph = new Paragraph(1f);

            // A null, empty or whitespace-only note adds no paragraph and no spacing.
            if (!string.IsNullOrWhiteSpace(model.Note))
            {
                Paragraph noteParagraph = new Paragraph
                {
                    SpacingAfter = 10
                };
                noteParagraph.MultipliedLeading = _textLeading;
                noteParagraph.Add(new Phrase(LanreVex.BackOffice.Helpers.PdfHelper.GetNotePlainText(model.Note), _textFont));
                referenceParagraph.Add(noteParagraph);
            }

            if (model.Statements.Count > 0)
            {
                for (int i = 0; i < model.Statements.Count; i++)
                {
                    Paragraph statementParagraph = new Paragraph();

                    // Only the last statement gets 10pt after it, separating the block from what
                    // follows.
                    if (i == model.Statements.Count - 1)
                        statementParagraph.SpacingAfter = 10f;

                    statementParagraph.MultipliedLeading = _textLeading;
                    statementParagraph.Add(new Phrase(model.Statements[i], _textFont));

                    referenceParagraph.Add(statementParagraph);
                }
            }

            PdfPCell tableCell = new PdfPCell
            {
                Border = 0
            };

            tableCell.AddElement(referenceParagraph);
            table.AddCell(tableCell);

            PdfPCell secondTableCell = new PdfPCell
            {
                Border = 0
            };

            table.AddCell(secondTableCell);

            return table;
        }

        /// <summary>
        /// Bold text on a light grey band with thin top and bottom rules, vertically centred, at
        /// least 16pt high.
        /// </summary>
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
        /// Text is added as an element, so iTextSharp ignores the cell's horizontal alignment for
        /// it; the paragraph therefore repeats the alignment. The font falls back to body text, and
        /// the bottom rule is 0.2pt only when requested.
        /// </summary>
        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            PdfPCell cell = new PdfPCell
            {
                Border = 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                PaddingTop = 1f,
                PaddingBottom = 3f
            };

            cell.BorderWidthBottom = borderBottom ? 0.2f : 0f;
            cell.AddElement(new Paragraph(text, font == null ? _textFont : font) { MultipliedLeading = _textLeadingSmall, Alignment = horizontalAlignment });
            return cell;
        }

        /// <summary>
        /// Header cell with an optional thin right divider between columns.
        /// </summary>
        private static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = 0, bool borderRight = true)
        {
            PdfPCell cell = GenerateHeaderCell(text, horizontalAlignment);
            cell.BorderWidthRight = borderRight ? 0.2f : 0f;
            return cell;
        }

        /// <summary>
        /// Body cell aligned to the top, so multi-line title cells and single-line cells line up.
        /// The second assignment wins, leaving top padding 3 and the bottom padding 3 from
        /// GenerateBodyCell.
        /// </summary>
        private static PdfPCell GenerateInvoiceBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false)
        {
            PdfPCell cell = GenerateBodyCell(text, horizontalAlignment, borderBottom);
            cell.PaddingTop = 5f;
            cell.PaddingTop = 3f;
            cell.VerticalAlignment = Element.ALIGN_TOP;

            return cell;
        }

        /// <summary>
        /// Bold cell; when bordered it gets top and bottom rules and 6pt vertical padding instead
        /// of 3. Shading adds the light background and 5pt left padding.
        /// </summary>
        private static PdfPCell GenerateTotalsTableCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool border = false, bool backgroundShade = false)
        {
            PdfPCell cell = new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = 0,
                BorderWidthBottom = border ? 0.2f : 0f,
                BorderWidthTop = border ? 0.2f : 0f,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = horizontalAlignment,
                PaddingTop = border ? 6 : 3,
                PaddingBottom = border ? 6 : 3
            };

            if (backgroundShade)
            {
                cell.BackgroundColor = LIGHT_SHADE;
                cell.PaddingLeft = 5f;
            }

            return cell;
        }

        /// <summary>
        /// Without logo data a blank 16x16 bitmap is returned, so the top cell still receives an
        /// image. Otherwise the logo is decoded from base64 and scaled, keeping its aspect ratio.
        /// </summary>
        private static Image GetLogoImage(string base64)
        {
            if (string.IsNullOrEmpty(base64))
            {
                ImageConverter converter = new ImageConverter();
                Bitmap placeholderBitmap = new Bitmap(16, 16);
                byte[] placeholderBytes = (byte[])converter.ConvertTo(placeholderBitmap, typeof(byte[]));
                return Image.GetInstance(placeholderBytes);
            }

            Image image = Image.GetInstance(Convert.FromBase64String(base64));
            image.SetDpi(300, 300);
            int maxWidthPixels = 300;
            int maxHeightPixels = 120;

            // A logo under 300x120 shrinks by 15 in each bound, for example 200x100 fits within
            // 185x85. Any larger logo fits within 285x105.
            if (image.Width < maxWidthPixels && image.Height < maxHeightPixels)
            {
                image.ScaleToFit(image.Width - 15, image.Height - 15);
                return image;
            }

            image.ScaleToFit(maxWidthPixels - 15, maxHeightPixels - 15);
            return image;
        }

        /// <summary>
        /// Encodes the text as a 100x100 QR code with no margin. It is converted to PNG, scaled to
        /// fit 85pt and right-aligned.
        /// </summary>
        private static Image GetQRImage(string qrCode)
        {
            BarcodeWriter barcodeWriter = new BarcodeWriter();
            barcodeWriter.Format = BarcodeFormat.QR_CODE;
            barcodeWriter.Options = new QrCodeEncodingOptions
            {
                Width = 100,
                Height = 100,
                Margin = 0,
                PureBarcode = true
            };

            Image image = Image.GetInstance(Helpers.ImageHelper.ToBytes(new Bitmap(barcodeWriter.Write(qrCode)), ImageFormat.Png));
            image.ScaleToFit(85, 85);
            image.Alignment = Image.ALIGN_RIGHT;
            return image;
        }

        /// <summary>
        /// The 50pt right padding keeps the buyer text clear of the recipient column.
        /// </summary>
        private static PdfPCell GeneratePartnerDataCell(InvoiceReportViewModel model)
        {
            PdfPCell cell = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                PaddingRight = 50f
            };
            cell.AddElement(new Paragraph(model.ReceiverInfo, _textFont) { MultipliedLeading = _textLeading });
            return cell;
        }

        private static PdfPCell GenerateThirdPartyDataCell(InvoiceReportViewModel model)
        {
            PdfPCell cell = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };
            cell.AddElement(new Paragraph(model.ThirdPartyInfo, _textFont) { MultipliedLeading = _textLeading });
            return cell;
        }

        /// <summary>
        /// Adds a totals row of four cells matching the item columns: label, empty, right-aligned
        /// sum, empty.
        /// </summary>
        private static PdfPTable AddIdentsTotals(PdfPTable table, string value)
        {
            table.AddCell(GenerateItemSumBodyCell(LanreVex_Data.Localizations.Localizer.Loc.Total, Element.ALIGN_LEFT, false, _textFontBold));
            table.AddCell(GenerateItemSumBodyCell(""));
            table.AddCell(GenerateItemSumBodyCell(value, Element.ALIGN_RIGHT, false, _textFontBold));
            table.AddCell(GenerateItemSumBodyCell(""));

            return table;
        }

        /// <summary>
        /// Body cell with 5pt top padding and top alignment for the totals row, with no bottom rule
        /// unless requested.
        /// </summary>
        private static PdfPCell GenerateItemSumBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            var cell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);
            cell.PaddingTop = 5f;
            cell.VerticalAlignment = Element.ALIGN_TOP;

            return cell;
        }

        /// <summary>
        /// Fills each cell with itemsInCell paragraphs before adding it and starting a new one. A
        /// final group with fewer entries is never added. The number of added cells should fill
        /// whole rows of the table.
        /// </summary>
        private static PdfPTable GenerateInvoiceDataTable(List<PdfCellModel> data, PdfPTable table, int itemsInCell)
        {
            PdfPCell cell = CreatePdfCell();

            int counter = 0;
            foreach (PdfCellModel cellModel in data)
            {
                cell.AddElement(GenerateInvoiceDataParagraph(cellModel.Text, cellModel.Value));
                counter++;
                if (counter == itemsInCell)
                {
                    table.AddCell(cell);
                    cell = CreatePdfCell();
                    counter = 0;
                }
            }

            return table;
        }

        private static PdfPCell CreatePdfCell()
        {
            return new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };
        }
        #endregion
    }
}
