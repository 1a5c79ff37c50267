/*
 * Builds a stock card PDF in memory from a StockCardReportViewModel and returns its bytes, or null
 * when no model is given. Generate creates the fonts kept in static fields, then adds three blocks
 * in order: a black module banner, a title with a label/value summary of the report filters, and a
 * nine-column movement table. Before the table is built, the rows in model.Items are split into
 * groups that share ident and warehouse, which empties that list. The summary must therefore be
 * rendered first, because it looks up the product name in those rows. Each group gets a heading
 * sub-table, its movement rows with running totals, and a total row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.PdfReports
{
	public class StockCardReport
	{
		private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
		/// <summary>
		/// The fonts are static and are only assigned inside Generate, so every builder method
		/// below depends on Generate having run first; each call to Generate reassigns them.
		/// </summary>
		static Font _textFont;
		static Font _textFontWhite;
		static Font _textFontBold;
		static Font _textFontSmall;
		static Font _largeFont;
		static Font _largeFontBold;
		/// <summary>
		/// Multiplied leading for the summary paragraphs; the small value of 1 is used for table
		/// body cells.
		/// </summary>
		static float _textLeading = 1.3f;
		static float _textLeadingSmall = 1f;


		/// <summary>
		/// Generate pdf byte[]
		/// </summary>
		public static byte[] Generate(StockCardReportViewModel model)
		{
			if (model == null)
			{
				return null;
			}

			using (var mStream = new MemoryStream())
			{
				var document = new Document();
				// The margins are given as left, right, top, bottom, so the left margin of 55 is
				// roughly twice the right one.
				document.SetMargins(55, 28, 22, 22);

				var writer = PdfWriter.GetInstance(document, mStream);

				_textFont = FontHelper.GetUnicodeFont(7.7f);
				_textFontWhite = FontHelper.GetUnicodeFont(7.7f, isWhiteColor: true);
				_textFontSmall = FontHelper.GetUnicodeFont(6.5f);
				_textFontBold = FontHelper.GetUnicodeFont(7.7f, Font.BOLD);
				_largeFont = FontHelper.GetUnicodeFont(16f);
				_largeFontBold = FontHelper.GetUnicodeFont(16f, Font.BOLD);

				// Stops the writer from closing mStream when the document closes, so the stream is
				// still in this method's hands when its bytes are copied out.
				writer.CloseStream = false;

				document.Open();

				document.Add(GenerateModuleData(model));
				// This must run before the grouping loop below, because that loop removes every
				// row from model.Items and the summary reads the product name from it.
				document.Add(GenerateTopData(model));
				var stockData = new List<List<WebApi.Contracts.PaMoveStorJournalPrt>>();
				// Groups rows by ident and warehouse in order of first appearance. Each pass takes
				// the first remaining row, copies all rows with the same key, and then removes
				// them. For example, keys A, B, A, C give the groups [A, A], [B], [C], and the
				// list ends up empty. Every group holds at least one row, and GenerateStockTable
				// relies on that when it calls First().
				for (int i = 0; i < model.Items.Count; i++)
				{
					var ident = model.Items[i].AcIdent;
					var warehouse = model.Items[i].AcWarehouse;
					stockData.Add(model.Items.Where(x => x.AcIdent == ident && x.AcWarehouse == warehouse).ToList());
					var count = model.Items.Count(x => x.AcIdent == ident && x.AcWarehouse == warehouse);
					model.Items.RemoveAll(x => x.AcIdent == ident && x.AcWarehouse == warehouse);
					// Because i is 0 at this point and count is at least 1, i is reset to -1, and
					// the loop increment brings it back to 0, so the next pass again reads the
					// first remaining row.
					if (i < count + 1)
					{
						i = -1;
					}
					else
					{
						i -= count + 1;
					}
				}
				document.Add(GenerateStockTable(stockData, model));

				document.Close();

				// The bytes are copied out before the stream is disposed, so the returned array
				// stays valid after the using block ends.
				byte[] documentContents = mStream.ToArray(); // Save as document

				mStream.Position = 0;
				mStream.Dispose();

				writer.Close();

				return documentContents;
			}
		}

		public static IElement GenerateModuleData(StockCardReportViewModel model)
		{
			// The 4:6 widths match the layout of GenerateTopData, so the banner lines up with the
			// title and the summary below it.
			PdfPTable table = new PdfPTable(new float[2] { 4f, 6f }) { WidthPercentage = 100 };

			PdfPCell moduleNameCell = new PdfPCell {
				HorizontalAlignment = PdfPCell.ALIGN_LEFT,
				BackgroundColor = BaseColor.Black,
				Border = 3,
				Phrase = new Phrase((Localizer.Loc.Goods + " | " + Localizer.Loc.Stock).ToUpper(), _textFontWhite)
			};

			table.AddCell(moduleNameCell);
			// An empty cell with only a top border draws a 1pt rule across the rest of the page
			// width, next to the black label.
			table.AddCell(new PdfPCell {
				HorizontalAlignment = PdfPCell.ALIGN_LEFT,
				Border = 0,
				BorderWidthTop = 1
			});

			return table;
		}

		public static IElement GenerateTopData(StockCardReportViewModel model)
		{
			PdfPTable table = new PdfPTable(new float[2] { 4f, 6f }) { WidthPercentage = 100 };

			var documentType = new Paragraph(10f);

			documentType.Add(new Phrase(Localizer.Loc.StockCard, _largeFontBold));

			var cell1 = new PdfPCell {
				Border = 0,
				PaddingTop = 20
			};

			cell1.AddElement(documentType);

			table.AddCell(cell1);

			// The nested 3:7 table puts labels in the left column and values in the right. The
			// second row holds one stacked cell on each side, so the labels and values line up
			// only by position.
			PdfPTable dataTable = new PdfPTable(new float[2] { 3f, 7f }) { WidthPercentage = 100 };
			PdfPCell cell;

			cell = new PdfPCell {
				HorizontalAlignment = PdfPCell.ALIGN_LEFT,
				Border = 0,
				BorderWidth = 0
			};
			cell.AddElement(GenerateStockDataParagraph(Localizer.Loc.Company));
			dataTable.AddCell(cell);

			cell = new PdfPCell {
				HorizontalAlignment = PdfPCell.ALIGN_LEFT,
				Border = 0,
				BorderWidth = 0
			};
			cell.AddElement(GenerateStockDataParagraph("", model.CompanyData));
			dataTable.AddCell(cell);

			cell = new PdfPCell {
				HorizontalAlignment = PdfPCell.ALIGN_LEFT,
				Border = 0,
				BorderWidth = 0
			};
			cell.AddElement(GenerateStockDataParagraph(Localizer.Loc.User));
			cell.AddElement(GenerateStockDataParagraph(Localizer.Loc.PrintoutDate));
			cell.AddElement(GenerateStockDataParagraph(Localizer.Loc.Warehouse));
			// The Product and Subject labels are added under the same conditions as their values
			// further down. If you change one side, change the other, or later lines will sit next
			// to the wrong label.
			if (!string.IsNullOrEmpty(model.Ident))
			{
				cell.AddElement(GenerateStockDataParagraph(Localizer.Loc.Product));
			}
			if (!string.IsNullOrEmpty(model.Subject))
			{
				cell.AddElement(GenerateStockDataParagraph(Localizer.Loc.Subject));
			}
			cell.AddElement(GenerateStockDataParagraph(Localizer.Loc.PrintoutDate));
			cell.AddElement(GenerateStockDataParagraph(Localizer.Loc.ItemTypes));
			dataTable.AddCell(cell);


			cell = new PdfPCell {
				HorizontalAlignment = PdfPCell.ALIGN_LEFT,
				Border = 0,
				BorderWidth = 0
			};
			cell.AddElement(GenerateStockDataParagraph("", model.User));
			cell.AddElement(GenerateStockDataParagraph("", DateTime.Now.ToString(Localizer.Loc.DateTimeFormat)));
			// An empty warehouse filter is shown as the localized All text.
			cell.AddElement(GenerateStockDataParagraph("", string.IsNullOrEmpty(model.Warehouse) ? Localizer.Loc.All : model.Warehouse));
			// If no row matches the ident, item is null and the product line ends with a bare " -
			// ".
			var item = model.Items.FirstOrDefault(x => x.AcIdent == model.Ident);
			if (!string.IsNullOrEmpty(model.Ident))
			{
				cell.AddElement(GenerateStockDataParagraph("", model.Ident + " - " + item?.AcIdentName));
			}
			if (!string.IsNullOrEmpty(model.Subject))
			{
				cell.AddElement(GenerateStockDataParagraph("", model.Subject));
			}
			// Prints "From <from> to <to>", and either date is left out when it has no value. With
			// only DateFrom set, the result is "From <from> " with no "to" part.
			cell.AddElement(GenerateStockDataParagraph("", Localizer.Loc.From + " " + (model.DateFrom.HasValue ? model.DateFrom.Value.ToString(Localizer.Loc.DateFormat) : "") + " " + (model.DateTo.HasValue ? Localizer.Loc.To.ToLower() + " " + model.DateTo.Value.ToString(Localizer.Loc.DateFormat) : "")));
			cell.AddElement(GenerateStockDataParagraph("", model.ItemTypes));
			dataTable.AddCell(cell);

			var dataTableCell = new PdfPCell {
				Border = 0,
				PaddingTop = 20
			};

			dataTableCell.AddElement(dataTable);

			table.AddCell(dataTableCell);

			return table;
		}

		static IElement GenerateStockTable(List<List<WebApi.Contracts.PaMoveStorJournalPrt>> model, StockCardReportViewModel data)
		{
			// The nine relative widths match the nine headers and the alignments array by index.
			// Text columns are left-aligned and number columns right-aligned.
			PdfPTable table = new PdfPTable(new float[9] {
				2f, 2.7f, 3.5f, 2f, 1.8f, 2f, 2f, 2f, 2f
			});
			table.WidthPercentage = 100;
			table.SpacingBefore = 20f;

			var alignments = new int[9] {
				PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_RIGHT
			};

			var index = 0;
			var headers = new List<string>
			{
				 Localizer.Loc.Date, Localizer.Loc.Document, Localizer.Loc.Subject, Localizer.Loc.TakeoverDate, Localizer.Loc.Issue, Localizer.Loc.Price, Localizer.Loc.ItemValue, Localizer.Loc.StockValue, Localizer.Loc.StockStatus
			};
			foreach (var item in headers)
			{
				// Every header except the last gets a right hairline, so the separators stop at
				// the table edge.
				table.AddCell(GenerateStockHeaderCell(item, alignments[index], index != headers.Count - 1));
				index++;
			}
			model.ForEach(items =>
			{
				// The per-group heading is a seven-column sub-table that spans all nine columns.
				// Its first row shows ident, name and unit; its second row shows warehouse and
				// evaluation method. Every cell in the second row has a bottom border, which
				// underlines the heading.
				PdfPTable subTable = new PdfPTable(new float[7] {
					1f, 2f, 2.4f, 2f, 1.6f, 1f, 0.5f
				});
				table.WidthPercentage = 100;
				subTable.AddCell(GenerateItemSumBodyCell(Localizer.Loc.Ident + ":", font: _textFontBold));
				subTable.AddCell(GenerateItemSumBodyCell(items.First().AcIdent));
				subTable.AddCell(GenerateItemSumBodyCell(items.First().AcIdentName));
				subTable.AddCell(GenerateItemSumBodyCell(""));
				subTable.AddCell(GenerateItemSumBodyCell(""));
				subTable.AddCell(GenerateItemSumBodyCell(Localizer.Loc.MeasUnit + ": ", PdfPCell.ALIGN_RIGHT, font: _textFontBold));
				subTable.AddCell(GenerateItemSumBodyCell(items.First().AcUM, PdfPCell.ALIGN_RIGHT));
				subTable.AddCell(GenerateItemSumBodyCell(Localizer.Loc.Warehouse + ":", borderBottom: true, font: _textFontBold));
				subTable.AddCell(GenerateItemSumBodyCell(items.First().AcWarehouse, borderBottom: true));
				subTable.AddCell(GenerateItemSumBodyCell("", alignments[0], true));
				subTable.AddCell(GenerateItemSumBodyCell(Localizer.Loc.EvaluationMethod, PdfPCell.ALIGN_RIGHT, true, font: _textFontBold));
				subTable.AddCell(GenerateItemSumBodyCell(PdfHelper.GetEvaluationMethod(items.First().AcStockValue), borderBottom: true, font: _textFont));
				subTable.AddCell(GenerateItemSumBodyCell("", alignments[0], true));
				subTable.AddCell(GenerateItemSumBodyCell("", alignments[0], true));

				var detailsCell = new PdfPCell(subTable);
				detailsCell.Border = 0;
				detailsCell.Colspan = 9;

				table.AddCell(detailsCell);

				// index restarts at 1 for each group, so the row where index equals items.Count is
				// the last one and gets a bottom border. With three rows, only the third is
				// underlined.
				index = 1;
				// The running sums are nullable and reset for each group. If a row carries a null
				// value, the sum stays null for the rest of the group and prints as an empty cell.
				decimal? sumEndStock = 0;
				decimal? sumTotalValue = 0;
				foreach (var item in items)
				{
					sumEndStock += item.AcStockEndValue;
					sumTotalValue += item.AnValue;
					table.AddCell(GenerateStockBodyCell(item.AdDate.ToString(Localizer.Loc.DateFormat), alignments[0], index == items.Count));
					table.AddCell(GenerateStockBodyCell(item.AcKeyView, alignments[1], index == items.Count));
					table.AddCell(GenerateStockBodyCell(item.AcSubject, alignments[2], index == items.Count));
					table.AddCell(GenerateStockBodyCell(GetFormatedNumber(item.Takeover, data.DefaultDecimalPlacesQuantity), alignments[3], index == items.Count));
					table.AddCell(GenerateStockBodyCell(GetFormatedNumber(item.Issue, data.DefaultDecimalPlacesQuantity), alignments[4], index == items.Count));
					table.AddCell(GenerateStockBodyCell(string.Format("{0:n" + data.DefaultDecimalPlacesPrice + "}", item.AnPrice), alignments[5], index == items.Count));
					table.AddCell(GenerateStockBodyCell(string.Format("{0:n" + data.DefaultDecimalPlacesPrice + "}", item.AnValue), alignments[6], index == items.Count));
					// The last two columns show running totals, not the row's own value. For
					// example, AnValue of 100 and then -30 shows 100 and then 70.
					table.AddCell(GenerateStockBodyCell(string.Format("{0:n" + data.DefaultDecimalPlacesPrice + "}", sumTotalValue), alignments[7], index == items.Count));
					table.AddCell(GenerateStockBodyCell(string.Format("{0:n" + data.DefaultDecimalPlacesQuantity + "}", sumEndStock), alignments[8], index == items.Count));
					index++;
				}
				table.AddCell(GenerateItemSumBodyCell(Localizer.Loc.Total, alignments[0], font: _textFontBold));
				table.AddCell(GenerateItemSumBodyCell("", alignments[0], font: _textFontBold));
				table.AddCell(GenerateItemSumBodyCell("", alignments[0], font: _textFontBold));
				// Enumerable.Sum over nullable decimals skips nulls, so these totals can be filled
				// in where the running columns went blank. Unlike the body rows, zero totals print
				// as formatted zeros here, not as empty cells.
				table.AddCell(GenerateItemSumBodyCell(string.Format("{0:n" + data.DefaultDecimalPlacesQuantity + "}", items.Sum(s => s.Takeover)), alignments[3], font: _textFontBold));
				table.AddCell(GenerateItemSumBodyCell(string.Format("{0:n" + data.DefaultDecimalPlacesQuantity + "}", items.Sum(s => s.Issue)), alignments[4], font: _textFontBold));
				table.AddCell(GenerateItemSumBodyCell("", alignments[0]));
				table.AddCell(GenerateItemSumBodyCell(string.Format("{0:n" + data.DefaultDecimalPlacesPrice + "}", items.Sum(s => s.AnValue)), alignments[6], font: _textFontBold));
				// Columns seven and eight both show the sum of AnValue, because the stock value
				// column is the running total of that same field.
				table.AddCell(GenerateItemSumBodyCell(string.Format("{0:n" + data.DefaultDecimalPlacesPrice + "}", items.Sum(s => s.AnValue)), alignments[7], font: _textFontBold));
				table.AddCell(GenerateItemSumBodyCell(string.Format("{0:n" + data.DefaultDecimalPlacesQuantity + "}", items.Sum(s => s.AcStockEndValue)), alignments[8], font: _textFontBold));
			});

			return table;
		}

		private static PdfPCell GenerateHeaderCell(string text, int horizontalAlignment = PdfPCell.ALIGN_LEFT)
		{
			// Header cells use bold text on light gray, with hairlines above and below. Text sits
			// at the bottom, and each cell is at least 16pt tall.
			return new PdfPCell(new Paragraph(text, _textFontBold))
			{
				Border = 0,
				BorderWidthTop = 0.2f,
				BorderWidthBottom = 0.2f,
				BackgroundColor = BaseColor.LightGray,
				HorizontalAlignment = horizontalAlignment,
				VerticalAlignment = PdfPCell.ALIGN_BOTTOM,
				MinimumHeight = 16
			};
		}

		private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = PdfPCell.ALIGN_LEFT, bool borderBottom = false, Font font = null)
		{
			var cell = new PdfPCell()
			{
				Border = 0,
				BorderWidthBottom = borderBottom ? 0.2f : 0,
				HorizontalAlignment = horizontalAlignment,
				VerticalAlignment = PdfPCell.ALIGN_BOTTOM,
				PaddingTop = 1,
				PaddingBottom = 3
			};
			// The text is added as an element rather than as a phrase, so iText uses the
			// paragraph's Alignment and not the cell's. For that reason the alignment is set on
			// both.
			cell.AddElement(new Paragraph(text, font != null ? font : _textFont)
			{
				MultipliedLeading = _textLeadingSmall,
				Alignment = horizontalAlignment,
			});
			return cell;
		}

		private static IElement GenerateStockDataParagraph(string title, string data = null)
		{
			Paragraph res = new Paragraph() { MultipliedLeading = _textLeading };

			// An empty title adds no bold label and no trailing space, so only the data chunk is
			// written.
			if (!string.IsNullOrEmpty(title))
			{
				res.Add(new Chunk(title + " ", _textFontBold));
			}
			res.Add(new Chunk(data, _textFont));

			return res;
		}

		private static PdfPCell GenerateStockHeaderCell(string text, int horizontalAlignment = PdfPCell.ALIGN_LEFT, bool borderRight = true)
		{
			var headerCell = GenerateHeaderCell(text, horizontalAlignment);
			headerCell.BorderWidthRight = borderRight ? 0.2f : 0;
			return headerCell;
		}

		private static PdfPCell GenerateStockBodyCell(string text, int horizontalAlignment = PdfPCell.ALIGN_LEFT, bool borderBottom = false)
		{
			var cell = GenerateBodyCell(text, horizontalAlignment, borderBottom);
			cell.PaddingTop = 5;
			cell.PaddingTop = 3;
			// Body cells are top-aligned, so a wrapped subject does not push shorter neighbours
			// down.
			cell.VerticalAlignment = PdfPCell.ALIGN_TOP;
			return cell;
		}


		private static PdfPCell GenerateItemSumBodyCell(string text,
			int horizontalAlignment = PdfPCell.ALIGN_LEFT,
			bool borderBottom = false,
			Font font = null)
		{
			// The group heading rows and the total row share this cell style, with 5pt top padding
			// and top alignment.
			var cell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);
			cell.PaddingTop = 5;
			cell.VerticalAlignment = PdfPCell.ALIGN_TOP;
			return cell;
		}
		private static string GetFormatedNumber(decimal? num, int decimalPlaces)
		{
			// Null and zero quantities return an empty string, so takeover and issue cells are
			// left blank instead of showing 0. Other values use the "n" format, for example 1234.5
			// with 2 places becomes 1,234.50 in an English culture.
			if (!num.HasValue || num == 0)
			{
				return "";
			}

			return string.Format("{0:n" + decimalPlaces + "}", num);
		}
	}
}
