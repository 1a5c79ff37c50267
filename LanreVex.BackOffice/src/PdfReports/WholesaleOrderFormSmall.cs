/*
 * Builds an order form as a PDF sized for a narrow receipt printer and returns the file as a byte
 * array. Generate picks the page width, font sizes, logo limits and margins from the paper size,
 * then fills the static font fields that every section builder reads. So those fields must be set
 * before any builder runs. The builders produce, in order, the logo with seller and buyer text,
 * the form number and header data, the item table, the per-unit totals and the notes. Each result
 * is stacked into one borderless cell of a single-column table, which is added to the document
 * before it is closed.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LanreVex.BackOffice.PdfReports
{
    public class WholesaleOrderFormSmall
    {
        /// <summary>
        /// Returns null when model is null. Otherwise the PDF is written into an in-memory stream,
        /// and its bytes are copied out after the document is closed, because closing is what
        /// finishes the file.
        /// </summary>
        public static byte[] Generate(InvoiceReportViewModel model, string paperSize, bool isVATObligee, bool isPreview)
        {
            if (model == null)
            {
                return null;
            }

            using (var workStream = new MemoryStream())
            {
                var pageWidth = 0;
                var fontSetSize = 0F;
                var fontSetSizeSmall = 0F;
                var fontSetSizeMedium = 0F;
                var companyLogoMaxWidth = 0;
                var companyLogoMaxHeight = 0;
                var pageMargins = 0;

                // An unknown or null paper size falls through to the 58 mm settings. For example,
                // "printer_80" gives a 72 mm page with 18 pt side margins, and any other value
                // gives 57 mm with 13 pt margins.
                switch (paperSize)
                {
                    case "printer_80":
                        pageWidth = 72;
                        fontSetSize = 10F;
                        fontSetSizeSmall = 7.5F;
                        fontSetSizeMedium = 8.7F;
                        companyLogoMaxWidth = 170;
                        companyLogoMaxHeight = 100;
                        pageMargins = 18;
                        break;
                    case "printer_58":
                    default:
                        pageWidth = 57;
                        fontSetSize = 8F;
                        fontSetSizeSmall = 6.9F;
                        fontSetSizeMedium = 8.3F;
                        companyLogoMaxWidth = 130;
                        companyLogoMaxHeight = 90;
                        pageMargins = 13;
                        break;
                }

                // Widths are given in millimetres and converted to points: 72 mm is about 204 pt,
                // and the fixed 230 mm height is about 652 pt. Content taller than one page
                // continues on further pages of the same size.
                var document = new Document(new Rectangle(Utilities.MillimetersToPoints(pageWidth), Utilities.MillimetersToPoints(230)));
                // The side margins use the per-size value, with 2 pt at the top and none at the
                // bottom, so the receipt starts almost at the paper edge.
                document.SetMargins(pageMargins, pageMargins, 2, 0);
                var writer = PdfWriter.GetInstance(document, workStream);
                // The page event gets the upper-cased localized preview text only for previews,
                // and null otherwise.
                writer.PageEvent = new InvoiceWiterEvents(isPreview ? Localizer.Loc.Preview.ToUpper() : null, false);
                _textFont = FontHelper.GetUnicodeFont(fontSetSizeSmall, Font.NORMAL);
                _textFontSmall = FontHelper.GetUnicodeFont(6.5F, Font.NORMAL);
                _textFontBold = FontHelper.GetUnicodeFont(fontSetSizeSmall, Font.BOLD);
                _textMediumFont = FontHelper.GetUnicodeFont(fontSetSizeMedium, Font.NORMAL);
                _textMediumFontBold = FontHelper.GetUnicodeFont(fontSetSizeMedium, Font.BOLD);
                _largeFont = FontHelper.GetUnicodeFont(fontSetSize, Font.NORMAL);
                _largeFontBold = FontHelper.GetUnicodeFont(fontSetSize, Font.BOLD);
                // Stops the writer from closing workStream when the document closes, so the stream
                // can still be read with ToArray afterwards.
                writer.CloseStream = false;
                document.Open();

                var mainTable = new PdfPTable(1) { WidthPercentage = 100 };
                var mainTableCell = new PdfPCell { Border = Rectangle.NO_BORDER };
                mainTableCell.AddElement(GenerateInvoiceTopInfo(model, companyLogoMaxWidth, companyLogoMaxHeight));
                mainTableCell.AddElement(GenerateInvoiceNumber(model));
                mainTableCell.AddElement(GenerateInvoiceTable(model));
                mainTableCell.AddElement(GenerateMeasurementGroupsTable(model));
                mainTableCell.AddElement(GenerateFooterData(model));
                mainTable.AddCell(mainTableCell);

                document.Add(mainTable);
                document.Close();

                var byteArray = workStream.ToArray();
                workStream.Position = 0;
                workStream.Dispose();
                writer.Close();

                return byteArray;
            }
        }

        /// <summary>
        /// Lays out a one-column table. It holds the logo centred with 10 pt below it, then the
        /// seller text from CompanyPrtTextA. When a receiver is present, it adds a bold buyer
        /// heading with a thin bottom border, followed by ReceiverInfo.
        /// </summary>
        private static IElement GenerateInvoiceTopInfo(InvoiceReportViewModel model, int logoWidth, int logoHeight)
        {
            var table = new PdfPTable(1) { WidthPercentage = 100 };

            table.AddCell(new PdfPCell(GetLogoImage(model.CompanyLogo, logoWidth, logoHeight))
            {
                HorizontalAlignment = Element.ALIGN_CENTER,
                Border = Rectangle.NO_BORDER,
                PaddingBottom = 10
            });

            var cell = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER
            };

            var sellerCompanyInfo = new Paragraph();

            sellerCompanyInfo.Add(new Paragraph(model.CompanyPrtTextA, _textFont) { MultipliedLeading = _textLeading, SpacingAfter = 0 });

            cell.AddElement(sellerCompanyInfo);

            table.AddCell(cell);

            if (model.Receiver != null)
            {
                var cellHead = new PdfPCell
                {
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    Border = Rectangle.NO_BORDER,
                    BorderWidthBottom = 0.01F,
                    PaddingTop = 5
                };
                cellHead.AddElement(new Paragraph(model.Receiver != null ? Localizer.Loc.Buyer : " ", _textFontBold));
                table.AddCell(cellHead);

                var cellInfo = new PdfPCell
                {
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    Border = Rectangle.NO_BORDER
                };

                cellInfo.AddElement(new Paragraph(model.ReceiverInfo, _textFont) { MultipliedLeading = _textLeading });
                table.AddCell(cellInfo);
            }

            return table;
        }

        /// <summary>
        /// Builds the title line (bold localized label plus AcKeyDisplay), an empty cell, and a
        /// cell with a 4 pt top border. These are followed by the six label/value entries grouped
        /// two per cell by GenerateInvoiceDataTable, so the entries become three stacked cells in
        /// this one-column table.
        /// </summary>
        private static IElement GenerateInvoiceNumber(InvoiceReportViewModel model)
        {
            var labelPhrase = new Chunk(Localizer.Loc.OrderForm + " ", _largeFontBold);
            var valuePhrase = new Chunk(model.AcKeyDisplay, _largeFont);

            var table = new PdfPTable(1) { WidthPercentage = 100 };

            Phrase numberPhrase = new Paragraph();
            numberPhrase.Add(labelPhrase);
            numberPhrase.Add(valuePhrase);

            var cell = new PdfPCell(numberPhrase)
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                PaddingTop = 20F,
                PaddingBottom = 4F,
            };

            table.AddCell(cell);

            var partnersCell = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER
            };

            table.AddCell(partnersCell);

            var borderCell = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                BorderWidthTop = 4
            };
            table.AddCell(borderCell);

            // The empty second entry pairs with the date so that the date sits alone in the first
            // cell. The order and delivery values combine as "number /date" when a date exists,
            // and as "number " with a trailing space when it does not.
            var data = new List<PdfCellModel>
            {
                new PdfCellModel
                {
                    Text = Localizer.Loc.Date,
                    Value = model.Date?.ToString(Localizer.Loc.DateFormat)
                },
                new PdfCellModel
                {
                    Text = string.Empty,
                    Value = string.Empty
                },
                new PdfCellModel
                {
                    Text = Localizer.Loc.Order,
                    Value = model.OrderNumber + " " + (!model.IssueDate.HasValue ? string.Empty :  "/" + model.IssueDate?.ToString(Localizer.Loc.DateFormat))
                },
                new PdfCellModel
                {
                    Text = Localizer.Loc.OrderForm,
                    Value = model.DeliveryNumber + " " + (!model.OrderFormDate.HasValue ? string.Empty :  "/" + model.OrderFormDate?.ToString(Localizer.Loc.DateFormat))
                },
                new PdfCellModel
                {
                    Text = Localizer.Loc.Delivery,
                    Value = model.Delivery
                },
                new PdfCellModel
                {
                    Text = Localizer.Loc.Clerk,
                    Value = model.ClerkName
                }
            };

            table = GenerateInvoiceDataTable(data, table, 2);

            return table;
        }

        /// <summary>
        /// Lists items in three columns weighted 5.5:3:3, so the identifier column takes about 48%
        /// of the width. A bold total row of summed quantities is added at the end.
        /// </summary>
        private static IElement GenerateInvoiceTable(InvoiceReportViewModel model)
        {
            var invoiceTable = new PdfPTable(new float[] { 5.5F, 3, 3 })
            {
                WidthPercentage = 100,
                SpacingBefore = 15
            };

            var cellAlignments = new[]
            {
                Element.ALIGN_LEFT,
                Element.ALIGN_RIGHT,
                Element.ALIGN_LEFT
            };
            var currentAlignmentIterator = 0;

            var headerNames = new List<string>
            {
                Localizer.Loc.Ident,
                Localizer.Loc.Quantity,
                Localizer.Loc.UM
            };
            foreach (var headerName in headerNames)
            {
                // Every header cell except the last gets a thin right border, which gives vertical
                // separators between the columns.
                invoiceTable.AddCell(GenerateInvoiceHeaderCell(headerName, cellAlignments[currentAlignmentIterator], currentAlignmentIterator == headerNames.Count - 1 ? false : true));
                currentAlignmentIterator++;
            }

            // The counter restarts at 1 so it equals Items.Count exactly on the last item. For
            // example, with 3 items only the third row gets a bottom border.
            currentAlignmentIterator = 1;
            foreach (var item in model.Items)
            {
                // The identifier is shown in the normal text font, and the note and description
                // follow in the 6.5 pt font, each only when it is non-empty.
                var itemCellText = new Paragraph { MultipliedLeading = _textLeadingSmall };
                itemCellText.Add(new Paragraph(item.Ident, _textFont) { MultipliedLeading = _textLeadingSmall });
                if (!string.IsNullOrEmpty(item.Note))
                {
                    itemCellText.Add(new Paragraph(item.Note, _textFontSmall) { MultipliedLeading = _textLeadingSmall, SpacingBefore = 0 });
                }
                if (!string.IsNullOrEmpty(item.Description))
                {
                    itemCellText.Add(new Paragraph(item.Description, _textFontSmall) { MultipliedLeading = _textLeadingSmall, SpacingBefore = 0 });
                }

                // The identifier cell is created with empty text, and the stacked paragraph is
                // added to it instead. This keeps the identifier, note and description inside one
                // cell.
                var itemCell = GenerateInvoiceBodyCell(string.Empty, cellAlignments[0], currentAlignmentIterator == model.Items.Count);
                itemCell.AddElement(itemCellText);
                invoiceTable.AddCell(itemCell);

                // The n2 format gives two decimals with group separators from the current culture,
                // for example 1234.5 becomes "1,234.50" under an English culture.
                invoiceTable.AddCell(GenerateInvoiceBodyCell($"{item.Quantity:n2}", cellAlignments[1], currentAlignmentIterator == model.Items.Count, _textMediumFont));
                invoiceTable.AddCell(GenerateInvoiceBodyCell(item.Unit, cellAlignments[2], currentAlignmentIterator == model.Items.Count, _textMediumFont));

                currentAlignmentIterator++;
            }

            invoiceTable = AddIdentsTotals(
                invoiceTable,
                $"{model.Items.Sum(s => s.Quantity):n2}");

            return invoiceTable;
        }

        /// <summary>
        /// Sums quantities per unit. For example, items of 2.5 kg, 1.5 kg and 3 pcs give the rows
        /// kg 4.00 and pcs 3.00. The unit name shown is taken from the first item in each group.
        /// </summary>
        private static IElement GenerateMeasurementGroupsTable(InvoiceReportViewModel model)
        {
            var measurementGroupsTable = new PdfPTable(new float[] { 3, 4.5F, 2.5F }) { WidthPercentage = 100, SpacingBefore = 10 };

            var cellAlignments = new[]
            {
                Element.ALIGN_LEFT,
                Element.ALIGN_LEFT,
                Element.ALIGN_RIGHT
            };
            var currentAlignmentIterator = 0;

            var headerNames = new List<string> {
                Localizer.Loc.MainMeasurementUnits.ToUpperInvariant(),
                Localizer.Loc.Title,
                Localizer.Loc.Quantity
            };
            foreach (var headerName in headerNames)
            {
                measurementGroupsTable.AddCell(GenerateHeaderCell(headerName, cellAlignments[currentAlignmentIterator]));
                currentAlignmentIterator++;
            }


            // The grouping is a deferred query. Each Count() call in the loop below enumerates it
            // again to recognise the last group, which receives the bottom border.
            var itemGroupByMeasurements = model.Items
                .GroupBy(x => x.Unit)
                .Select(s => new ItemGroupByMeasurementViewModel
                {
                    Unit = s.First().Unit,
                    Name = s.First().UnitName,
                    Quantity = s.Sum(ss => ss.Quantity),
                });

            currentAlignmentIterator = 1;
            if (itemGroupByMeasurements != null)
            {
                foreach (var itemGrp in itemGroupByMeasurements)
                {
                    measurementGroupsTable.AddCell(GenerateBodyCell(itemGrp.Unit, cellAlignments[0], currentAlignmentIterator == itemGroupByMeasurements.Count()));
                    measurementGroupsTable.AddCell(GenerateBodyCell(itemGrp.Name, cellAlignments[1], currentAlignmentIterator == itemGroupByMeasurements.Count()));
                    measurementGroupsTable.AddCell(GenerateBodyCell($"{itemGrp.Quantity:n2}", cellAlignments[2], currentAlignmentIterator == itemGroupByMeasurements.Count()));
                    currentAlignmentIterator++;
                }
            }
            return measurementGroupsTable;
        }

        /// <summary>
        /// Stacks the note, then each statement, into one borderless cell. A second empty cell with
        /// 10 pt top padding is added after it as trailing space.
        /// </summary>
        private static IElement GenerateFooterData(InvoiceReportViewModel model)
        {
            var table = new PdfPTable(1) { WidthPercentage = 100 };
            var statementsAndNotes = new Paragraph(1);

            if (!string.IsNullOrEmpty(model.Note))
            {
                var note = new Paragraph { MultipliedLeading = _textLeading, SpacingAfter = 10 };
                // The note is passed through PdfHelper.GetNotePlainText before it is printed in
                // the normal text font.
                note.Add(new Phrase(PdfHelper.GetNotePlainText(model.Note), _textFont));
                statementsAndNotes.Add(note);
            }

            if (model.Statements.Count > 0)
            {
                for (int i = 0; i < model.Statements.Count; i++)
                {
                    var statement = new Paragraph();
                    // Only the last statement gets 10 pt spacing after it, so statements sit tight
                    // together and are separated from what follows.
                    if (i == model.Statements.Count - 1)
                    {
                        statement.SpacingAfter = 10;
                    }
                    statement.MultipliedLeading = _textLeading;
                    statement.Add(new Phrase(model.Statements[i], _textFont));
                    statementsAndNotes.Add(statement);
                }
            }

            var noteCell = new PdfPCell
            {
                Border = Rectangle.NO_BORDER
            };
            noteCell.AddElement(statementsAndNotes);
            table.AddCell(noteCell);

            var footerCell = new PdfPCell
            {
                Border = Rectangle.NO_BORDER,
                PaddingTop = 10
            };

            table.AddCell(footerCell);

            return table;
        }

        #region Cell generation methods
        /// <summary>
        /// Header cells share a light gray background, thin top and bottom rules, vertical centring
        /// and a 16 pt minimum height. GenerateInvoiceHeaderCell builds on this cell by adding a
        /// right border.
        /// </summary>
        private static PdfPCell GenerateHeaderCell(string text, int horizontalAlignment = Rectangle.ALIGN_LEFT)
        {
            return new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = Rectangle.NO_BORDER,
                BorderWidthTop = .2F,
                BorderWidthBottom = .2F,
                BackgroundColor = BaseColor.LightGray,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                MinimumHeight = 16
            };
        }

        /// <summary>
        /// A body cell holds its text in a paragraph with the same alignment as the cell, because
        /// text added as an element follows the paragraph's alignment. A null font falls back to
        /// the normal text font. borderBottom draws the thin rule used to close the last row.
        /// </summary>
        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = Rectangle.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            var cell = new PdfPCell
            {
                Border = Rectangle.NO_BORDER,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                PaddingTop = 1,
                PaddingBottom = 3
            };
            cell.BorderWidthBottom = borderBottom ? .2F : 0F;
            cell.AddElement(new Paragraph(text, font == null ? _textFont : font) { MultipliedLeading = _textLeadingSmall, Alignment = horizontalAlignment });
            return cell;
        }

        private static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = Rectangle.ALIGN_LEFT, bool borderRight = true)
        {
            var cell = GenerateHeaderCell(text, horizontalAlignment);
            cell.BorderWidthRight = borderRight ? .2F : 0F;
            return cell;
        }

        /// <summary>
        /// Extends the body cell with top alignment, so an identifier cell with several lines and
        /// its single-line quantity and unit cells line up at the top.
        /// </summary>
        private static PdfPCell GenerateInvoiceBodyCell(string text, int horizontalAlignment = Rectangle.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            var cell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);
            cell.PaddingTop = 5;
            cell.PaddingTop = 3;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            return cell;
        }

        /// <summary>
        /// Produces "Title value" inline, with the title in bold and followed by a space, and the
        /// value in the normal font.
        /// </summary>
        private static IElement GenerateInvoiceDataParagraph(string title, string data = null)
        {
            var paragraph = new Paragraph { MultipliedLeading = _textLeading };

            paragraph.Add(new Chunk(title + " ", _textFontBold));

            paragraph.Add(new Chunk(data, _textFont));

            return paragraph;
        }

        /// <summary>
        /// Picks the font from the flags: a shaded cell uses the small bold font, a bordered cell
        /// uses medium bold, and otherwise medium normal is used. Bordered cells get 6 pt padding
        /// above and below instead of 3 pt, plus thin top and bottom rules.
        /// </summary>
        private static PdfPCell GenerateTotalsTableCell(string text, int horizontalAlignment = Rectangle.ALIGN_LEFT, bool border = false, bool backgroundShade = false)
        {
            var cell = new PdfPCell(new Paragraph(text, backgroundShade ? _textFontBold : (border ? _textMediumFontBold : _textMediumFont)))
            {
                Border = Rectangle.NO_BORDER,
                BorderWidthBottom = border ? .2F : 0,
                BorderWidthTop = border ? .2F : 0,
                VerticalAlignment = Element.ALIGN_MIDDLE,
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
        #endregion

        #region Helpers

        /// <summary>
        /// Decodes the base64 logo and sets it to 300 dpi. The image is shrunk to fit its own size
        /// minus 15 pt when it is smaller than both limits, and to the limits minus 15 otherwise.
        /// For example, an 80x60 image on 80 mm paper (limits 170x100) fits into 65x45, while a
        /// 400x200 image fits into 155x85.
        /// </summary>
        private static Image GetLogoImage(string base64, int maxWidth, int maxHeight)
        {
            // With no logo, a blank 16x16 bitmap is converted to bytes, so the logo cell always
            // receives an image.
            if (string.IsNullOrEmpty(base64))
            {
                var converter = new System.Drawing.ImageConverter();
                var img = new System.Drawing.Bitmap(16, 16);
                byte[] arr = (byte[])converter.ConvertTo(img, typeof(byte[]));

                return Image.GetInstance(arr);
            }

            var image = Image.GetInstance(Convert.FromBase64String(base64));
            image.SetDpi(300, 300);

            if (image.Width < maxWidth && image.Height < maxHeight)
            {
                image.ScaleToFit(image.Width - 15, image.Height - 15);
                return image;
            }

            image.ScaleToFit(maxWidth - 15, maxHeight - 15);

            return image;
        }

        /// <summary>
        /// Fills cells with itemsInCell paragraphs each, and adds a cell to the table only once it
        /// is full. A final cell that is only partly filled is not added. For example, six entries
        /// with itemsInCell 2 add three cells.
        /// </summary>
        private static PdfPTable GenerateInvoiceDataTable(List<PdfCellModel> data, PdfPTable table, int itemsInCell)
        {
            var cell = CreatePdfCell();
            var currentIndex = 0;
            foreach (var item in data)
            {
                cell.AddElement(GenerateInvoiceDataParagraph(item.Text, item.Value));

                currentIndex++;
                if (currentIndex == itemsInCell)
                {
                    table.AddCell(cell);
                    cell = CreatePdfCell();
                    currentIndex = 0;
                }
            }
            return table;
        }

        private static PdfPCell CreatePdfCell()
        {
            return new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
            };
        }

        /// <summary>
        /// Adds a bold total row, with the label under the identifier column, the right-aligned sum
        /// under quantity, and an empty unit cell. The three cells match the item table's three
        /// columns.
        /// </summary>
        private static PdfPTable AddIdentsTotals(PdfPTable table, string value)
        {
            table.AddCell(GenerateItemSumBodyCell(Localizer.Loc.Total, horizontalAlignment: Element.ALIGN_LEFT, borderBottom: false, font: _textFontBold));
            table.AddCell(GenerateItemSumBodyCell(value, horizontalAlignment: Element.ALIGN_RIGHT, borderBottom: false, font: _textFontBold));
            table.AddCell(GenerateItemSumBodyCell(string.Empty, horizontalAlignment: Element.ALIGN_LEFT, borderBottom: false, font: null));

            return table;
        }

        /// <summary>
        /// Same as the body cell but with 5 pt top padding and top alignment, which separates the
        /// total row from the last item.
        /// </summary>
        private static PdfPCell GenerateItemSumBodyCell(string text, int horizontalAlignment = Rectangle.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            var cell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);
            cell.PaddingTop = 5;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            return cell;
        }
        #endregion

        #region Variables

        /// <summary>
        /// Assigned on each Generate call and then read by the static builders. The sizes therefore
        /// belong to the paper size chosen in the most recent call.
        /// </summary>
        private static Font _textFont;
        private static Font _textFontBold;
        private static Font _textFontSmall;
        private static Font _textMediumFont;
        private static Font _textMediumFontBold;
        private static Font _largeFont;
        private static Font _largeFontBold;

        /// <summary>
        /// Very light gray (240 of 255 on each channel), used as the background for shaded totals
        /// cells.
        /// </summary>
        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);

        /// <summary>
        /// Multipliers of the font size that give line height, for example 7.5 pt text with 1.3
        /// leading gives about 9.75 pt lines. The small value of 1 keeps item and body text tightly
        /// spaced.
        /// </summary>
        private static float _textLeading = 1.3F;
        private static float _textLeadingSmall = 1F;

        #endregion

    }
}
