/*
 * Builds a stock report PDF with iTextSharp from a StockReportViewModel and returns it as a byte
 * array. Generate first assigns the static fonts, then adds three blocks in order: a black header
 * strip, a title-and-properties block, and a seven-column table. In that table the model's items
 * are grouped by warehouse, and each group gets its own heading row and subtotal row, with a grand
 * total at the end. The builder methods read the static fonts, so they depend on Generate having
 * set them. The cell helpers build on two base styles: one for header cells and one for body
 * cells.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.BackOffice.PdfReports
{
    public class StockReport
    {
        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);

        /// <summary>
        /// Static fonts that Generate reassigns on every call and all builders below read;
        /// _textFontWhite is only used for the black header strip.
        /// </summary>
        private static iTextSharp.text.Font _textFont;
        private static iTextSharp.text.Font _textFontBold;
        private static iTextSharp.text.Font _textFontSmall;
        private static iTextSharp.text.Font _largeFont;
        private static iTextSharp.text.Font _largeFontBold;
        private static iTextSharp.text.Font _textFontWhite;
        /// <summary>
        /// Multiplied leading for the label/value paragraphs of the properties block; the smaller
        /// value below is used for table body text.
        /// </summary>
        private static float _textLeading = 1.3f;
        private static float _textLeadingSmall = 1.0f;

        /// <summary>
        /// Returns null for a null model, otherwise the complete PDF bytes.
        /// </summary>
        public static byte[] Generate(StockReportViewModel model)
        {
            if (model == null)
            {
                return null;
            }

            using (var stream = new MemoryStream())
            {
                // define measures and document flags
                Document document = new Document();
                // Margins in points in the order left, right, top, bottom, so the left margin is
                // roughly twice the right.
                document.SetMargins(55, 28, 22, 22);
                // Binds the writer to the memory stream so everything added to the document is
                // written into it.
                PdfWriter writer = PdfWriter.GetInstance(document, stream);

                // fonts
                _textFont = FontHelper.GetUnicodeFont(7.7f);
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f);
                _textFontBold = FontHelper.GetUnicodeFont(7.7f, iTextSharp.text.Font.BOLD);
                _largeFont = FontHelper.GetUnicodeFont(16);
                _largeFontBold = FontHelper.GetUnicodeFont(16, iTextSharp.text.Font.BOLD);
                _textFontWhite = FontHelper.GetUnicodeFont(7.7f, iTextSharp.text.Font.NORMAL, true);

                // Keeps the MemoryStream open when the document is closed, so its contents can
                // still be read afterwards.
                writer.CloseStream = false;

                // The document must be open before any element is added.
                document.Open();

                document.Add(GenerateModuleData(model));
                document.Add(GenerateTopData(model));

                // GroupBy keeps groups in order of each warehouse's first appearance, so
                // warehouses A, B, A give [[A1, A3], [B2]]; every group has at least one item,
                // which GenerateStockTable relies on.
                var itemsPerIdent = model.Items.GroupBy(g => g.AcWarehouse).Select(s => s.ToList()).ToList();
                document.Add(GenerateStockTable(itemsPerIdent.ToList(), model));

                // Closing the document flushes the remaining content, so the bytes are copied only
                // afterwards and contain the whole file.
                document.Close();
                byte[] bytes = stream.ToArray();
                stream.Position = 0;
                stream.Dispose();

                writer.Close();

                return bytes;
            }
        }
        /// <summary>
        /// Header strip in a 4:6 table (40% and 60% of the width): a black cell with the uppercased
        /// goods/stock label in white, and a plain cell filling the rest of the row.
        /// </summary>
        public static IElement GenerateModuleData(StockReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 4, 6 });
            table.WidthPercentage = 100;

            PdfPCell cell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                BackgroundColor = BaseColor.Black,
                Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER,
                Phrase = new Phrase((Loc.Goods + " | " + Loc.Stock).ToUpper(), _textFontWhite)
            };

            table.AddCell(cell);
            // A row only renders once every column has a cell, so this second cell is needed even
            // though it has no text.
            table.AddCell(new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                BorderWidthTop = 1,
            });

            return table;
        }
        /// <summary>
        /// Top block in a 4:6 table: the left cell holds the bold title and the subtitle, the right
        /// cell holds a nested 3:7 table of labels and values.
        /// </summary>
        public static IElement GenerateTopData(StockReportViewModel model)
        {
            PdfPTable topDataTable = new PdfPTable(new float[] { 4, 6 });
            topDataTable.WidthPercentage = 100;

            // Stock title cell
            Paragraph stockTitleParagraph = new Paragraph(10);
            Paragraph stockNameParagraph = new Paragraph();

            stockTitleParagraph.Add(new Phrase(Loc.CurrentStockOverview, _largeFontBold));
            // The leading line breaks put blank space between the title and the subtitle.
            stockTitleParagraph.Add(new Phrase($"\n\n{Loc.ByWarehouseAndIdent}", _largeFont));

            var stockTitleCell = new PdfPCell()
            {
                Border = Rectangle.NO_BORDER,
                PaddingTop = 20,
            };

            stockTitleCell.AddElement(stockTitleParagraph);
            topDataTable.AddCell(stockTitleCell);

            // propertiy data
            PdfPTable propertiesTable = new PdfPTable(new float[] { 3, 7 });
            propertiesTable.WidthPercentage = 100;

            PdfPCell firstCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                BorderWidth = 0,
            };

            // Labels and values sit in separate cells, one paragraph per line, so each row pairs
            // with its neighbour only when both cells hold the same number of paragraphs in the
            // same order.
            firstCell.AddElement(GenerateStockDataParagraph(Loc.Company));

            propertiesTable.AddCell(firstCell);

            PdfPCell secondCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                BorderWidth = 0,
            };

            // An empty title adds no bold chunk, leaving only the value.
            secondCell.AddElement(GenerateStockDataParagraph("", model.CompanyData));
            propertiesTable.AddCell(secondCell);

            PdfPCell firstDataCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                BorderWidth = 0,
            };

            firstDataCell.AddElement(GenerateStockDataParagraph(Loc.User));
            firstDataCell.AddElement(GenerateStockDataParagraph(Loc.PrintoutDate));
            // The product line appears only when Ident is set; the same check on the value side
            // keeps the two columns aligned, and Subject below works the same way.
            if (!string.IsNullOrEmpty(model.Ident))
            {
                firstDataCell.AddElement(GenerateStockDataParagraph(Loc.Product));
            }
            if (!string.IsNullOrEmpty(model.Subject))
            {
                firstDataCell.AddElement(GenerateStockDataParagraph(Loc.Subject));
            }
            firstDataCell.AddElement(GenerateStockDataParagraph(Loc.StockDate));
            firstDataCell.AddElement(GenerateStockDataParagraph(Loc.ItemTypes));

            propertiesTable.AddCell(firstDataCell);

            PdfPCell fourthDataCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                BorderWidth = 0,
            };

            fourthDataCell.AddElement(GenerateStockDataParagraph("", model.User));
            // The printout date is the local time when the report is generated, formatted with the
            // localized pattern.
            fourthDataCell.AddElement(GenerateStockDataParagraph("", DateTime.Now.ToString(Loc.DateTimeFormat)));
            if (!string.IsNullOrEmpty(model.Ident))
            {
                fourthDataCell.AddElement(GenerateStockDataParagraph("", model.Ident));
            }
            if (!string.IsNullOrEmpty(model.Subject))
            {
                fourthDataCell.AddElement(GenerateStockDataParagraph("", model.Subject));
            }
            // The stock date is shown as the localized "from" word followed by DateFrom.
            fourthDataCell.AddElement(GenerateStockDataParagraph("", Loc.From + " " + model.DateFrom.ToString(Loc.DateFormat)));
            fourthDataCell.AddElement(GenerateStockDataParagraph("", model.ItemTypes));

            propertiesTable.AddCell(fourthDataCell);

            PdfPCell propertiesCell = new PdfPCell()
            {
                Border = Rectangle.NO_BORDER,
                PaddingTop = 20,
            };

            propertiesCell.AddElement(propertiesTable);

            topDataTable.AddCell(propertiesCell);

            return topDataTable;
        }

        /// <summary>
        /// Relative widths sum to 12, so the title column takes 3.5/12 of the width and the unit
        /// and currency columns take 1/12 each.
        /// </summary>
        private static IElement GenerateStockTable(List<List<PaMovePrtActStockPrt>> data, StockReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 2, 3.5f, 1.5f, 1, 1.5f, 1.5f, 1 });
            table.WidthPercentage = 100;
            table.SpacingBefore = 20;

            // Indexed by column: the numeric columns (stock, price, value) are right-aligned.
            int[] alignments = new int[] { Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_LEFT };

            int index = 0;
            List<string> headers = new List<string> { Loc.Ident, Loc.Title, Loc.Stock, Loc.MeasUnit, Loc.Price, Loc.Value, Loc.Currency };
            foreach (string header in headers)
            {
                // Every header except the last gets a 0.2 right border as a column separator, so
                // seven headers give six separators.
                table.AddCell(GenerateStockHeaderCell(header, alignments[index], (index != headers.Count - 1)));
                index++;
            }

            int itemsCount = 0;
            // Each group adds exactly seven cells per row: a heading row, one row per item, and a
            // subtotal row. itemsCount counts the groups already handled so the last one can be
            // detected.
            data.ForEach(items =>
            {
                itemsCount++;

                table.AddCell(GenerateItemSumBodyCell(Loc.Warehouse + ":", alignments[0], true, _textFontBold));
                // Safe to call First because GroupBy never yields an empty group.
                table.AddCell(GenerateItemSumBodyCell(items.First().AcWarehouse, alignments[0], true));
                table.AddCell(GenerateItemSumBodyCell("", alignments[0], true));
                table.AddCell(GenerateItemSumBodyCell("", alignments[0], true));
                table.AddCell(GenerateItemSumBodyCell("", alignments[0], true));
                table.AddCell(GenerateItemSumBodyCell("", alignments[0], true));
                table.AddCell(GenerateItemSumBodyCell("", alignments[0], true));

                // index is reused as the 1-based position within the group; index == items.Count
                // is true only for the last item, so only it gets a bottom border (with three
                // items, only the third).
                index = 1;

                foreach (PaMovePrtActStockPrt item in items)
                {
                    table.AddCell(GenerateStockBodyCell(item.AcIdent.ToString(), alignments[0], index == items.Count));
                    table.AddCell(GenerateStockBodyCell(item.IdentName.ToString(), alignments[0], index == items.Count));
                    var value = item.AnStockQty;
                    // The format string is built from DefaultDecimalPlacesPrice: with 2 it becomes
                    // "{0:n2}", giving for example 1,234.50 with the current culture's separators.
                    // Quantities use the price decimal setting too.
                    table.AddCell(GenerateStockBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", value), alignments[2], index == items.Count));
                    table.AddCell(GenerateStockBodyCell(item.IdentUnit, alignments[3], index == items.Count));
                    value = item.AnLastPrice;
                    table.AddCell(GenerateStockBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", value), alignments[4], index == items.Count));
                    value = item.AnValue;
                    table.AddCell(GenerateStockBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", value), alignments[5], index == items.Count));
                    table.AddCell(GenerateStockBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", item.AcCurrency), alignments[6], index == items.Count));

                    index++;
                }

                // The subtotal row draws a bottom border only for the final group, where
                // itemsCount equals the group count; with three warehouses only the third subtotal
                // is underlined.
                table.AddCell(GenerateItemSumBodyCell("", alignments[0], itemsCount == data.Count(), null));
                table.AddCell(GenerateItemSumBodyCell(Loc.Total + " " + Loc.Warehouse.ToLower(), alignments[0], itemsCount == data.Count(), _textFontBold));
                // Sums quantity over the group; the value column is summed the same way below, and
                // the unit and price cells stay empty.
                var warehouseValue = items.Sum(s => s.AnStockQty);
                table.AddCell(GenerateItemSumBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", warehouseValue), alignments[2], itemsCount == data.Count(), _textFontBold));
                table.AddCell(GenerateItemSumBodyCell("", alignments[0], itemsCount == data.Count(), null));
                table.AddCell(GenerateItemSumBodyCell("", alignments[0], itemsCount == data.Count(), null));
                warehouseValue = items.Sum(s => s.AnValue);
                table.AddCell(GenerateItemSumBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", warehouseValue), alignments[2], itemsCount == data.Count(), _textFontBold));
                table.AddCell(GenerateItemSumBodyCell("", alignments[0], itemsCount == data.Count(), null));
            });

            // Grand Total
            table.AddCell(GenerateItemSumBodyCell("", alignments[0], false));
            table.AddCell(GenerateItemSumBodyCell(Loc.Total + " " + Loc.All.ToLower(), alignments[0], false, _textFontBold));
            var contentValue = data.Sum(s => s.Sum(ss => ss.AnStockQty));
            table.AddCell(GenerateItemSumBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", contentValue), alignments[2], false, _textFontBold));
            table.AddCell(GenerateItemSumBodyCell("", alignments[0], false));
            table.AddCell(GenerateItemSumBodyCell("", alignments[0], false));
            contentValue = data.Sum(s => s.Sum(ss => ss.AnValue));
            table.AddCell(GenerateItemSumBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", contentValue), alignments[2], false, _textFontBold));
            table.AddCell(GenerateItemSumBodyCell("", alignments[0], false));

            return table;
        }

        /// <summary>
        /// Base header style: bold text on light gray, thin top and bottom rules, vertically
        /// centred, at least 16 points tall.
        /// </summary>
        private static PdfPCell GenerateHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT)
        {
            PdfPCell cell = new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = Rectangle.NO_BORDER,
                BorderWidthTop = 0.2f,
                BorderWidthBottom = 0.2f,
                BackgroundColor = BaseColor.LightGray,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                MinimumHeight = 16
            };

            return cell;
        }
        /// <summary>
        /// The text is added with AddElement, which puts the cell in composite mode where the
        /// cell's own horizontal alignment is ignored, so the alignment is also set on the
        /// paragraph.
        /// </summary>
        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, iTextSharp.text.Font font = null)
        {
            PdfPCell cell = new PdfPCell()
            {
                Border = Rectangle.NO_BORDER,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                PaddingTop = 1,
                PaddingBottom = 3,
            };

            // A bottom rule of 0.2 is drawn only on request; the callers use it to close off
            // groups.
            cell.BorderWidthBottom = borderBottom ? 0.2f : 0;

            // A null font falls back to the regular text font.
            cell.AddElement(new Paragraph(text, font ?? _textFont) { MultipliedLeading = _textLeadingSmall, Alignment = horizontalAlignment });
            return cell;
        }

        /// <summary>
        /// Builds one properties line: when a title is given, it appears in bold followed by a
        /// space, then the data in the regular font.
        /// </summary>
        private static IElement GenerateStockDataParagraph(string title, string data = null)
        {
            Paragraph dataParagraph = new Paragraph { MultipliedLeading = _textLeading };

            if (!string.IsNullOrEmpty(title))
            {
                dataParagraph.Add(new Chunk(title + " ", _textFontBold));
            }

            dataParagraph.Add(new Chunk(data, _textFont));

            return dataParagraph;
        }

        /// <summary>
        /// Header cell with an optional 0.2 right separator; the table turns it off for the last
        /// column.
        /// </summary>
        private static PdfPCell GenerateStockHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderRight = true)
        {
            PdfPCell cell = GenerateHeaderCell(text, horizontalAlignment);
            cell.BorderWidthRight = borderRight ? 0.2f : 0;
            return cell;
        }

        /// <summary>
        /// Item row cell: top padding ends at 3 and the text is top-aligned, so rows with wrapped
        /// titles line up at the top.
        /// </summary>
        private static PdfPCell GenerateStockBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false)
        {
            PdfPCell cell = GenerateBodyCell(text, horizontalAlignment, borderBottom);
            cell.PaddingTop = 5;
            cell.PaddingTop = 3;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            return cell;
        }

        /// <summary>
        /// Heading and total row cell: top padding 5, top-aligned, with an optional font such as
        /// bold for labels and sums.
        /// </summary>
        private static PdfPCell GenerateItemSumBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, iTextSharp.text.Font font = null)
        {
            PdfPCell cell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);

            cell.PaddingTop = 5;
            cell.VerticalAlignment = Element.ALIGN_TOP;

            return cell;
        }
    }
}
