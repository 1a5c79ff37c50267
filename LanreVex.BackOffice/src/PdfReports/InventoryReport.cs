/*
 * Builds an A4 inventory-count PDF in memory from an InventoryCreateViewModel and returns its
 * bytes, or null when the model is null. Generate first assigns the shared static fonts. It then
 * adds three blocks in order: a header with the document key, the shortage or excess heading, the
 * warehouse and a label/value list; a seven-column item table that ends in a total row; and a
 * block holding the note when there is one. The builders read the static fonts, so they rely on
 * Generate having set them first. The PriceChange and ItemSum cell variants start from the basic
 * header and body cells and then adjust borders, padding and alignment.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using LanreVex_Data.Localizations;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LanreVex.BackOffice.PdfReports
{
    public class InventoryReport
    {
        /// <summary>
        /// The fonts are static and reassigned at the start of every Generate call, and the builder
        /// methods read them directly instead of taking them as parameters.
        /// </summary>
        private static Font _textFont;
        private static Font _textFontBold;
        private static Font _textFontSmall;
        private static Font _largeFont;
        private static Font _largeFontBold;
        private static Font _mediumFontBold;
        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        /// <summary>
        /// Leading multipliers: 1.3 for the label/value lines and the note, 1 for text inside table
        /// cells.
        /// </summary>
        private static float _textLeading = 1.3f;
        private static float _textLeadingSmall = 1f;

        public static byte[] Generate(InventoryCreateViewModel model, string inventoryType, string inventoryAcKey)
        {
            // A null model yields null rather than an empty document, so callers must check the
            // result before using it.
            if (model == null) { return null; }

            using (var ms = new MemoryStream())
            {
                var document = new Document();
                document.SetPageSize(PageSize.A4);

                var writer = PdfWriter.GetInstance(document, ms);
                _textFont = FontHelper.GetUnicodeFont(7.7f);
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f);
                _textFontBold = FontHelper.GetUnicodeFont(7.7f, Font.BOLD);
                _largeFont = FontHelper.GetUnicodeFont(16f);
                _largeFontBold = FontHelper.GetUnicodeFont(16f, Font.BOLD);
                _mediumFontBold = FontHelper.GetUnicodeFont(12f, Font.BOLD);

                // Stops the writer from closing the MemoryStream when the document closes, so the
                // stream stays under the using block and its bytes can still be read by ToArray.
                writer.CloseStream = false;
                document.Open();

                document.Add(GenerateTopData(model, inventoryType, inventoryAcKey));
                document.Add(GenerateStockTable(model));
                document.Add(GenerateReferenceData(model));

                // закрываем объект для генерации документа
                document.Close();
                // получаем содержимое MemoryStream
                byte[] resStream = ms.ToArray();
                // устанавливаем позицию в потоке в начало
                ms.Position = 0;
                // освобождаем ресурсы
                ms.Dispose();

                // закрываем
                writer.Close();
                // The bytes were copied out before disposal, so the returned array does not depend
                // on the disposed stream.
                return resStream;
            }
        }

        /// <summary>
        /// Генерация верхнего блока данных документа
        /// </summary>
        /// <param name="model"></param>
        /// <param name="inventoryType"></param>
        /// <param name="inventoryAcKey"></param>
        /// <returns></returns>
        public static IElement GenerateTopData(InventoryCreateViewModel model, string inventoryType, string inventoryAcKey)
        {
            // Two equal columns. The first two cells are empty and fill the first row; the only
            // border width set on them is the top one, 6 on the left and 1 on the right, which
            // gives a rule above the heading. The heading cell and the label/value cell then fill
            // the second row.
            var container = new PdfPTable(new float[] { 5, 5 }) { WidthPercentage = 100 };

            var containerCell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0, BorderWidthTop = 6 };
            container.AddCell(containerCell);
            container.AddCell(new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0, BorderWidthTop = 1 });

            var orgText = new Paragraph(10);
            orgText.Add(new Phrase(Localizer.Loc.InventoryCount, _largeFontBold));
            // A non-empty inventoryAcKey argument takes precedence over the model's AcKeyDisplay.
            orgText.Add(new Phrase("\n\n" + (string.IsNullOrEmpty(inventoryAcKey) ? model.AcKeyDisplay : inventoryAcKey), _largeFont));

            // When a type is given, the subtitle is chosen and the warehouse comes from IssuerId.
            // Any non-empty value other than Shortage gets the excess heading. Without a type, no
            // subtitle is shown and the warehouse comes from ReceiverId.
            if (!string.IsNullOrEmpty(inventoryType))
            {
                if (inventoryType == InventoryType.Shortage)
                {
                    orgText.Add(new Phrase("\n\n" + Localizer.Loc.InventoryShortage, _mediumFontBold));
                }
                else
                {
                    orgText.Add(new Phrase("\n\n" + Localizer.Loc.InventoryExcess, _mediumFontBold));
                }
                var issuerIdentParagraph = new Paragraph(20, "\n" + Localizer.Loc.Warehouse + ": " + model.IssuerId, _textFontBold);
                orgText.Add(issuerIdentParagraph);
            }
            else
            {
                var issuerIdentParagraph = new Paragraph(20, "\n" + Localizer.Loc.Warehouse + ": " + model.ReceiverId, _textFontBold);
                orgText.Add(issuerIdentParagraph);
            }

            var orgTextCell = new PdfPCell() { Border = 0, PaddingTop = 20 };
            orgTextCell.AddElement(orgText);
            container.AddCell(orgTextCell);

            // A nested 3:7 table holds labels in the left cell and values in the right cell. Each
            // side stacks one paragraph per line with the same leading, so label n lines up with
            // value n.
            var bankContainer = new PdfPTable(new float[] { 3, 7 })
            {
                WidthPercentage = 100,
                SpacingBefore = 40
            };

            var bankLeftCell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0, BorderWidth = 0 };
            bankLeftCell.AddElement(GeneratePriceChangeDataParagraph(Localizer.Loc.Date));
            bankLeftCell.AddElement(GeneratePriceChangeDataParagraph(Localizer.Loc.Record));
            // The Doc1Date check is repeated for the right cell, which keeps the label and value
            // stacks the same length. Without it, every value below would shift against its label.
            if (model.Doc1Date != null) bankLeftCell.AddElement(GeneratePriceChangeDataParagraph(Localizer.Loc.Date));
            bankLeftCell.AddElement(GeneratePriceChangeDataParagraph(Localizer.Loc.Clerk));
            bankContainer.AddCell(bankLeftCell);

            var bankRightCell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0, BorderWidth = 0 };
            bankRightCell.AddElement(GeneratePriceChangeDataParagraph("", model.Date == null ? null : model.Date.Value.ToString(Localizer.Loc.DateFormat)));
            // Doc1 is shown only when it differs from AcKey; otherwise the record line is left
            // blank.
            bankRightCell.AddElement(GeneratePriceChangeDataParagraph("", model.Doc1 != model.AcKey ? model.Doc1 : string.Empty));
            if (model.Doc1Date != null) bankRightCell.AddElement(GeneratePriceChangeDataParagraph("", model.Doc1Date.Value.ToString(Localizer.Loc.DateFormat)));
            bankRightCell.AddElement(GeneratePriceChangeDataParagraph("", model.Clerk));
            bankContainer.AddCell(bankRightCell);

            var bankCell = new PdfPCell() { Border = 0, PaddingTop = 20 };
            bankCell.AddElement(bankContainer);
            container.AddCell(bankCell);
            return container;
        }

        /// <summary>
        /// Seven columns, with widths 2:3.5:1.5:1:1.5:1.5:1.5. The table is filled as one header
        /// row, one row per model item, and a total row whose sum sits in the last column.
        /// </summary>
        private static IElement GenerateStockTable(InventoryCreateViewModel model)
        {
            // The values in _borderWidths are passed as horizontal alignment, not border widths.
            // In iTextSharp 0 is ALIGN_LEFT and 2 is ALIGN_RIGHT, so the text columns sit left and
            // the numeric columns sit right.
            var _headerWidths = new float[] { 2f, 3.5f, 1.5f, 1f, 1.5f, 1.5f, 1.5f };
            var _borderWidths = new int[] { 0, 0, 2, 0, 2, 2, 2 };
            var table = new PdfPTable(_headerWidths)
            {
                WidthPercentage = 100,
                SpacingBefore = 20
            };
            var colNo = 0;

            // лепим заголовок таблицы
            var headerDataCols = new List<string> { Localizer.Loc.Ident, Localizer.Loc.Title, Localizer.Loc.InventoryQuantity, Localizer.Loc.MeasUnit, Localizer.Loc.State, Localizer.Loc.Difference, Localizer.Loc.Price };
            foreach (var item in headerDataCols)
            {
                // Every header cell except the last gets a thin right border; the last column has
                // none.
                table.AddCell(GeneratePriceChangeHeaderCell(item, _borderWidths[colNo], colNo != headerDataCols.Count - 1));
                colNo++;
            }

            // colNo now counts item rows from 1. When it equals Items.Count, the row is the last
            // item row and its cells get a 0.2 bottom rule. For example, with 3 items only the
            // third row is underlined. With no items, no row is underlined.
            colNo = 1;

            // лепим строки с позициями товара в инвентаризации
            foreach (InventoryPositionViewModel item in model.Items)
            {
                // Идентификатор
                table.AddCell(GeneratePriceChangeBodyCell(item.Ident.ToString(), _borderWidths[0], colNo == model.Items.Count));
                // Наименование
                var descriptionParagraph = new Paragraph() { MultipliedLeading = _textLeadingSmall };
                // The name is printed in the normal font. Note and description follow in the small
                // font, each only when non-empty.
                descriptionParagraph.Add(new Paragraph(item.Name, _textFont) { MultipliedLeading = _textLeadingSmall });
                if (!string.IsNullOrEmpty(item.Note))
                {
                    descriptionParagraph.Add(new Paragraph(item.Note, _textFontSmall) { MultipliedLeading = _textLeadingSmall });
                }
                if (!string.IsNullOrEmpty(item.Description))
                {
                    descriptionParagraph.Add(new Paragraph(item.Description, _textFontSmall) { MultipliedLeading = _textLeadingSmall });
                }
                // The body cell already holds an empty paragraph; the description block is added
                // after it.
                var titlePdfPCell = GeneratePriceChangeBodyCell("", _borderWidths[1], colNo == model.Items.Count);
                titlePdfPCell.AddElement(descriptionParagraph);
                table.AddCell(titlePdfPCell);
                // Кол-во
                table.AddCell(GeneratePriceChangeBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice.ToString() + "}", item.Quantity), _borderWidths[2], colNo == model.Items.Count));
                // Ед. изм.
                table.AddCell(GeneratePriceChangeBodyCell(item.MeasurementUnit, _borderWidths[3], colNo == model.Items.Count));
                // По учёту
                table.AddCell(GeneratePriceChangeBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice.ToString() + "}", item.DirectCost), _borderWidths[4], colNo == model.Items.Count));
                // Недостача или излишки
                table.AddCell(GeneratePriceChangeBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice.ToString() + "}", item.Duty), _borderWidths[5], colNo == model.Items.Count));
                // Цена
                table.AddCell(GeneratePriceChangeBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice.ToString() + "}", item.PriceForValue), _borderWidths[6], colNo == model.Items.Count));
                colNo++;
            }

            //Итого
            table.AddCell(GenerateItemSumBodyCell(Localizer.Loc.Total, _borderWidths[0], false, _textFontBold));
            // The label cell and five blank cells pad the row, so the sum becomes the seventh cell
            // and the row is complete.
            table.AddCell(GenerateItemSumBodyCell("", _borderWidths[0]));
            table.AddCell(GenerateItemSumBodyCell("", _borderWidths[0]));
            table.AddCell(GenerateItemSumBodyCell("", _borderWidths[0]));
            table.AddCell(GenerateItemSumBodyCell("", _borderWidths[0]));
            table.AddCell(GenerateItemSumBodyCell("", _borderWidths[0]));
            // The total is the sum of PriceForValue × Duty over all items. For prices 10 and 5
            // with differences −2 and 3 it is −20 + 15 = −5. With DefaultDecimalPlacesPrice 2 the
            // format string is "{0:n2}", which prints −5.00 under the current culture's
            // separators. The same format is used for all numeric columns, quantity included.
            table.AddCell(GenerateItemSumBodyCell(string.Format("{0:n" + model.DefaultDecimalPlacesPrice.ToString() + "}", model.Items.Sum(s => (s.PriceForValue * s.Duty))), _borderWidths[2], false, _textFontBold));
            return table;
        }

        /// <summary>
        /// A single-column table always gets one cell. When the note is blank, that cell holds an
        /// empty paragraph.
        /// </summary>
        private static IElement GenerateReferenceData(InventoryCreateViewModel model)
        {
            // Таблица со справочной информацией
            var refParagraph = new Paragraph(1f);
            var referenceDataContainer = new PdfPTable(1)
            {
                WidthPercentage = 100,
                SpacingBefore = 10
            };
            if (!string.IsNullOrWhiteSpace(model.Note))
            {
                var noteParagraph = new Paragraph();
                noteParagraph.SpacingAfter = 10;
                noteParagraph.MultipliedLeading = _textLeading;
                noteParagraph.Add(new Phrase(Localizer.Loc.Note + ": ", _textFontBold));
                // The note is passed through PdfHelper.GetNotePlainText before it is printed.
                noteParagraph.Add(new Phrase(PdfHelper.GetNotePlainText(model.Note), _textFont));
                refParagraph.Add(noteParagraph);
            }

            var refParagraphCell = new PdfPCell() { Border = 0 };
            refParagraphCell.AddElement(refParagraph);
            referenceDataContainer.AddCell(refParagraphCell);

            return referenceDataContainer;
        }

        /// <summary>
        /// The header cell has a light-gray background, 0.2 rules at top and bottom, vertically
        /// centred text and a minimum height of 16.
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
                MinimumHeight = 16
            };
        }

        /// <summary>
        /// The text is added as a Paragraph element. In that mode iTextSharp aligns content by the
        /// paragraph's Alignment rather than by the cell's, which is why horizontalAlignment is
        /// applied to both.
        /// </summary>
        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, iTextSharp.text.Font font = null)
        {
            var cell = new PdfPCell()
            {
                Border = 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                PaddingTop = 1,
                PaddingBottom = 3
            };
            cell.BorderWidthBottom = borderBottom ? 0.2f : 0f;
            cell.AddElement(new Paragraph(text, font != null ? font : _textFont) { MultipliedLeading = _textLeadingSmall, Alignment = horizontalAlignment });
            return cell;
        }

        /// <summary>
        /// Produces a bold title plus a space followed by the data in the normal font. Callers pass
        /// only a title for label lines and an empty title with data for value lines.
        /// </summary>
        private static IElement GeneratePriceChangeDataParagraph(string title, string data = null)
        {
            var par = new Paragraph() { MultipliedLeading = _textLeading };

            par.Add(new Chunk(title + " ", _textFontBold));
            par.Add(new Chunk(data, _textFont));

            return par;
        }

        private static PdfPCell GeneratePriceChangeHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderRight = true, int? colspan = null)
        {
            var cell = GenerateHeaderCell(text, horizontalAlignment);
            cell.BorderWidthRight = borderRight ? 0.2f : 0f;
            if (colspan != null) { cell.Colspan = colspan.Value; }
            return cell;
        }

        /// <summary>
        /// Top alignment keeps single-line cells level with the first line of a multi-line
        /// description cell in the same row. The resulting top padding is 3.
        /// </summary>
        private static PdfPCell GeneratePriceChangeBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false)
        {
            var cell = GenerateBodyCell(text, horizontalAlignment, borderBottom);
            cell.PaddingTop = 5;
            cell.PaddingTop = 3;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            return cell;
        }

        /// <summary>
        /// Total-row cells take an optional font, bold for the label and the sum. They use 5 of top
        /// padding and top alignment.
        /// </summary>
        private static PdfPCell GenerateItemSumBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, iTextSharp.text.Font font = null)
        {
            var cell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);
            cell.PaddingTop = 5;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            return cell;
        }
    }
}
