/*
 * Builds a landscape A4 price-change PDF from a PriceChangeCreateViewModel and returns it as a
 * byte array. Generate sets up the fonts and opens an iTextSharp document over a MemoryStream. It
 * adds a header block from GenerateTopData and an item table from GenerateStockTable, then closes
 * the document and copies out the bytes. Every helper reads the static font fields, so Generate
 * must assign them before any helper runs; GenerateTopData is public but relies on that. The
 * PriceChange and ItemSum cell helpers start from the generic header or body cell and then adjust
 * borders, padding, span and alignment.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using LanreVex_Data.Localizations;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LanreVex.BackOffice.PdfReports
{
    public class PriceChangeReport
    {
        /// <summary>
        /// Not used by any shown code. The header background is BaseColor.LightGray instead.
        /// </summary>
        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);

        /// <summary>
        /// Leading multipliers: _textLeading spaces the label/value paragraphs in the top block,
        /// and _textLeadingSmall spaces the paragraphs inside table body cells.
        /// </summary>
        private static float _textLeading = 1.3f;
        private static float _textLeadingSmall = 1.0f;

        /// <summary>
        /// These fonts are static and shared by every call. Generate reassigns them on each call
        /// and all helpers read them, so a helper called before any Generate would get unassigned
        /// (null) fonts.
        /// </summary>
        private static Font _textFont;
        private static Font _textFontBold;
        private static Font _textFontSmall;
        private static Font _largeFont;
        private static Font _largeFontBold;

        /// <summary>
        /// Returns null for a null model; otherwise returns the finished PDF bytes.
        /// </summary>
        public static byte[] Generate(PriceChangeCreateViewModel model)
        {
            if (model == null)
            {
                return null;
            }

            using (MemoryStream stream = new MemoryStream())
            {
                iTextSharp.text.Document document = new iTextSharp.text.Document();
                // Rotate swaps width and height, giving the 14-column item table the landscape
                // width.
                document.SetPageSize(PageSize.A4.Rotate());
                PdfWriter writer = PdfWriter.GetInstance(document, stream);

                _textFont = FontHelper.GetUnicodeFont(7.7f);
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f);
                _textFontBold = FontHelper.GetUnicodeFont(7.7f, Font.BOLD);
                _largeFont = FontHelper.GetUnicodeFont(16f);
                _largeFontBold = FontHelper.GetUnicodeFont(16f, Font.BOLD);

                // Keeps the MemoryStream open when the document closes, so its content can still
                // be read afterwards.
                writer.CloseStream = false;
                document.Open();

                document.Add(GenerateTopData(model));

                document.Add(GenerateStockTable(model));

                // Closing the document writes the remaining PDF content, so the bytes must be read
                // after this call, never before.
                document.Close();

                var bytes = stream.ToArray();

                stream.Position = 0;
                stream.Dispose();

                writer.Close();

                return bytes;
            }
        }
        public static IElement GenerateTopData(PriceChangeCreateViewModel model)
        {
            // Two columns in a 3:7 ratio. Cells fill left to right, so each pair of AddCell calls
            // forms one row.
            var mainTable = new PdfPTable(new float[] { 3f, 7f }) { WidthPercentage = 100 };
            // The first row is a decorative rule: a 6-point line over the left column and a
            // 1-point line over the right.
            var topCell = new PdfPCell { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0, BorderWidthTop = 6 };
            mainTable.AddCell(topCell);
            var topCellBottom = new PdfPCell { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0, BorderWidthTop = 1 };
            mainTable.AddCell(topCellBottom);

            var mainParagraph = new Paragraph(10);
            mainParagraph.Add(new Phrase(Localizer.Loc.PriceChange, _largeFontBold));
            var cellLeft = new PdfPCell { Border = 0, PaddingTop = 20f };
            cellLeft.AddElement(mainParagraph);
            mainTable.AddCell(cellLeft);

            // Nested table with labels in the left cell and values in the right cell. The five
            // labels below must stay in the same order as the five values added to cellRight1.
            var tableData = new PdfPTable(new float[] { 3f, 7f }) { WidthPercentage = 100 };
            var cellLeft1 = new PdfPCell { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0, BorderWidth = 0 };
            cellLeft1.AddElement(GeneratePriceChangeDataParagraph(LanreVex_Data.Localizations.Localizer.Loc.Traffic));
            cellLeft1.AddElement(GeneratePriceChangeDataParagraph(Localizer.Loc.Shop));
            cellLeft1.AddElement(GeneratePriceChangeDataParagraph(LanreVex_Data.Localizations.Localizer.Loc.Clerk));
            cellLeft1.AddElement(GeneratePriceChangeDataParagraph(LanreVex_Data.Localizations.Localizer.Loc.Record));
            cellLeft1.AddElement(GeneratePriceChangeDataParagraph(LanreVex_Data.Localizations.Localizer.Loc.Date));
            tableData.AddCell(cellLeft1);

            var cellRight1 = new PdfPCell { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0, BorderWidth = 0 };
            // An empty title still yields a bold single-space chunk before the value, which keeps
            // the value paragraphs shaped like the label paragraphs.
            cellRight1.AddElement(GeneratePriceChangeDataParagraph("", model.AcKeyDisplay));
            cellRight1.AddElement(GeneratePriceChangeDataParagraph("", model.ReceiverId));
            cellRight1.AddElement(GeneratePriceChangeDataParagraph("", model.ClerkName));
            cellRight1.AddElement(GeneratePriceChangeDataParagraph("", model.Doc1));
            // When the model has no date, the conditional access yields null, so the value chunk
            // gets null data.
            cellRight1.AddElement(GeneratePriceChangeDataParagraph("", model.Date?.ToString(LanreVex_Data.Localizations.Localizer.Loc.DateFormat)));
            tableData.AddCell(cellRight1);

            var cellTopInformation = new PdfPCell { Border = 0, PaddingTop = 20f };
            cellTopInformation.AddElement(tableData);
            mainTable.AddCell(cellTopInformation);

            return mainTable;
        }

        private static IElement GenerateStockTable(PriceChangeCreateViewModel model)
        {
            // Fourteen relative widths summing to 23. For example, the name column gets 3.5/23,
            // about 15% of the page width. The column count must match the alignment array, the
            // titles list and the 14 cells added per item and in the totals row.
            var table = new PdfPTable(new float[] { 2.0f, 3.5f, 1.5f, 1.0f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f });
            table.WidthPercentage = 100;
            table.SpacingBefore = 20f;
            // One alignment per column, indexed by column position: text columns (ident, name,
            // unit) are left-aligned and numeric columns right-aligned.
            int[] alignment = new int[] { Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_LEFT,
               Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT};

            // Group header row: four blank cells, then spans of 2, 2 and 6, for 4 + 10 = 14
            // columns. Only the fourth blank cell keeps a right border, separating the blank block
            // from the groups.
            table.AddCell(GeneratePriceChangeHeaderCell("", 1, false));
            table.AddCell(GeneratePriceChangeHeaderCell("", 1, false));
            table.AddCell(GeneratePriceChangeHeaderCell("", 1, false));
            table.AddCell(GeneratePriceChangeHeaderCell("", 1));
            table.AddCell(GeneratePriceChangeHeaderCell(LanreVex_Data.Localizations.Localizer.Loc.OldState, 1, true, 2));
            table.AddCell(GeneratePriceChangeHeaderCell(LanreVex_Data.Localizations.Localizer.Loc.NewState, 1, true, 2));
            table.AddCell(GeneratePriceChangeHeaderCell(LanreVex_Data.Localizations.Localizer.Loc.Difference, 1, borderRight: false, colspan: 6));

            var n = 0;
            // Second header row, one title per column. The Price and Value titles repeat under the
            // old-state, new-state and difference groups.
            var titles = new List<string> { 
                LanreVex_Data.Localizations.Localizer.Loc.Ident,
                LanreVex_Data.Localizations.Localizer.Loc.Title, 
                LanreVex_Data.Localizations.Localizer.Loc.Quantity, 
                LanreVex_Data.Localizations.Localizer.Loc.MeasUnit, 
                LanreVex_Data.Localizations.Localizer.Loc.Price, 
                LanreVex_Data.Localizations.Localizer.Loc.Value, 
                LanreVex_Data.Localizations.Localizer.Loc.Price, 
                LanreVex_Data.Localizations.Localizer.Loc.Value, 
                LanreVex_Data.Localizations.Localizer.Loc.Price, 
                LanreVex_Data.Localizations.Localizer.Loc.DifferencePercent, 
                LanreVex_Data.Localizations.Localizer.Loc.Value, 
                LanreVex_Data.Localizations.Localizer.Loc.GridTax + " %", 
                LanreVex_Data.Localizations.Localizer.Loc.GridTax, 
                LanreVex_Data.Localizations.Localizer.Loc.Value };
            foreach (var title in titles)
            {
                // Every title gets a right border except the last one (n == 13).
                table.AddCell(GeneratePriceChangeHeaderCell(title, alignment[n], borderRight: n != titles.Count - 1));
                n++;
            }

            // n counts from 1, so n == Items.Count marks the last item, the only row drawn with a
            // bottom border. With no items, no rows are added and the totals below sum to zero.
            n = 1;
            foreach (var item in model.Items)
            {
                table.AddCell(GeneratePriceChangeBodyCell(item.Ident.ToString(), borderBottom: n == model.Items.Count));
                table.AddCell(GeneratePriceChangeBodyCell(item.Name.ToString(), borderBottom: n == model.Items.Count));
                // The format string is built per cell. With DefaultDecimalPlacesPrice 2 it becomes
                // "{0:n2}", so 1234.5 shows as 1,234.50 under an en-US culture. The same decimal
                // count also applies to quantities, percentages and tax rates.
                table.AddCell(GeneratePriceChangeBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", item.Stock), alignment[2], borderBottom: n == model.Items.Count));
                table.AddCell(GeneratePriceChangeBodyCell(item.MeasurementUnit, alignment[3], borderBottom: n == model.Items.Count));
                table.AddCell(GeneratePriceChangeBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", item.RetailPrice), alignment[4], borderBottom: n == model.Items.Count));
                // Value columns are Stock times the column's price. For example, Stock 3 and
                // RetailPrice 10 give 30.
                table.AddCell(GeneratePriceChangeBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", item.Stock * item.RetailPrice), alignment[5], borderBottom: n == model.Items.Count));
                table.AddCell(GeneratePriceChangeBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", item.NewRetailPrice), alignment[6], borderBottom: n == model.Items.Count));
                table.AddCell(GeneratePriceChangeBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", item.Stock * item.NewRetailPrice), alignment[7], borderBottom: n == model.Items.Count));
                table.AddCell(GeneratePriceChangeBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", item.RabateRetail), alignment[8], borderBottom: n == model.Items.Count));
                table.AddCell(GeneratePriceChangeBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", item.PercentRetail), alignment[9], borderBottom: n == model.Items.Count));
                table.AddCell(GeneratePriceChangeBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", item.Stock * item.RabateRetail), alignment[10], borderBottom: n == model.Items.Count));
                table.AddCell(GeneratePriceChangeBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", item.VAT), alignment[11], borderBottom: n == model.Items.Count));
                // diff is the tax contained in RabateRetail, treated as a gross amount. For
                // example, RabateRetail 12 and VAT 20 give 12 − 12/1.2 = 12 − 10 = 2; with Stock 5
                // the last column shows 10. A VAT of −100 makes the divisor zero, which throws
                // DivideByZeroException in decimal arithmetic.
                var diff = item.RabateRetail - item.RabateRetail/((100m + item.VAT)/100m);
                table.AddCell(GeneratePriceChangeBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", diff), alignment[12], borderBottom: n == model.Items.Count));
                table.AddCell(GeneratePriceChangeBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", diff * item.Stock), alignment[13], borderBottom: n == model.Items.Count));
                n++;
            }

            // Totals row of 14 cells. Only the label and the three Value totals (columns 6, 8 and
            // 11) have content, and these are shown in bold. The sums recompute the same Stock
            // products as the per-row value columns, so they match those columns; alignment[2]
            // right-aligns them.
            table.AddCell(GenerateItemSumBodyCell(Localizer.Loc.Total, alignment[0], borderBottom: false, font: _textFontBold));
            table.AddCell(GenerateItemSumBodyCell("", alignment[0], borderBottom: false));
            table.AddCell(GenerateItemSumBodyCell("", alignment[0], borderBottom: false));
            table.AddCell(GenerateItemSumBodyCell("", alignment[0], borderBottom: false));
            table.AddCell(GenerateItemSumBodyCell("", alignment[0], borderBottom: false));
            table.AddCell(GenerateItemSumBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", model.Items.Sum(s => s.Stock * s.RetailPrice)), alignment[2], borderBottom: false, font: _textFontBold));
            table.AddCell(GenerateItemSumBodyCell("", alignment[0], borderBottom: false));
            table.AddCell(GenerateItemSumBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", model.Items.Sum(s => s.Stock*s.NewRetailPrice)), alignment[2], borderBottom: false, font: _textFontBold));
            table.AddCell(GenerateItemSumBodyCell("", alignment[0], borderBottom: false));
            table.AddCell(GenerateItemSumBodyCell("", alignment[0], borderBottom: false));
            table.AddCell(GenerateItemSumBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice + "}", model.Items.Sum(s => s.Stock*s.RabateRetail)), alignment[2], borderBottom: false, font: _textFontBold));
            table.AddCell(GenerateItemSumBodyCell("", alignment[0], borderBottom: false));
            table.AddCell(GenerateItemSumBodyCell("", alignment[0], borderBottom: false));
            table.AddCell(GenerateItemSumBodyCell("", alignment[0], borderBottom: false));

            return table;
        }

        private static PdfPCell GenerateHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT)
        {
            // Header cells draw only 0.2-point top and bottom borders. Any right border is added
            // by GeneratePriceChangeHeaderCell.
            return new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = 0,
                BorderWidthTop = 0.2f,
                BorderWidthBottom = 0.2f,
                BackgroundColor = BaseColor.LightGray,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                MinimumHeight = 16f,
            };
        }

        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            // Border = 0 clears all four sides, so only the optional bottom border set next can
            // appear.
            var cell = new PdfPCell
            {
                Border = 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                PaddingTop = 1f,
                PaddingBottom = 3f
            };
            cell.BorderWidthBottom = borderBottom ? 0.2f : 0;
            // A null font falls back to _textFont. The paragraph alignment is set again because
            // iText ignores the cell's HorizontalAlignment for elements added with AddElement.
            var paragraph = new Paragraph(text, font != null ? font : _textFont)
            {
                MultipliedLeading = _textLeadingSmall,
                Alignment = horizontalAlignment
            };
            cell.AddElement(paragraph);
            return cell;
        }

		#region GeneratePriceChangePdf
		/// <summary>
		/// Puts the bold label and a trailing space, followed by the value in the regular font,
		/// into one paragraph.
		/// </summary>
		private static IElement GeneratePriceChangeDataParagraph(string title, string data = null)
        {
            var paragraph = new Paragraph() { MultipliedLeading = _textLeading };
            paragraph.Add(new Chunk(title + " ", _textFontBold));
            paragraph.Add(new Chunk(data, _textFont));

            return paragraph;
        }

        /// <summary>
        /// When colspan is null, the cell keeps the default span of one column.
        /// </summary>
        private static PdfPCell GeneratePriceChangeHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderRight = true, int? colspan = null)
        {
            var cell = GenerateHeaderCell(text, horizontalAlignment);
            cell.BorderWidthRight = borderRight ? 0.2f : 0;
            if (colspan.HasValue)
            {
                cell.Colspan = colspan.Value;
            }
            return cell;
        }

        /// <summary>
        /// Item cells are top-aligned, so in a row where a long name wraps, the other values stay
        /// on the first line.
        /// </summary>
        private static PdfPCell GeneratePriceChangeBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false)
        {
            var cell = GenerateBodyCell(text, horizontalAlignment, borderBottom);
            cell.PaddingTop = 5f;
            cell.PaddingTop = 3f;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            return cell;
        }

        /// <summary>
        /// Like the item cell but takes a font, which lets the totals row show its label and sums
        /// in bold.
        /// </summary>
        private static PdfPCell GenerateItemSumBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            var cell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);
            cell.PaddingTop = 5f;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            return cell;
        }
		#endregion
    }
}
