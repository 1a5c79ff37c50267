/*
 * Builds a narrow journal report PDF, on a page 72 mm wide and 230 mm tall, from a
 * JournalPrintData model and returns its bytes. Generate opens an iTextSharp document over a
 * memory stream and sets the static fonts. It then adds a header block and up to five optional
 * sections, each gated by its flag and by a non-null list on the model. Each section is a table
 * that GenerateContentTable builds from a flat list of strings, followed by a shaded single-cell
 * total from GenerateTotalsTable. The helpers read the static font fields, so they depend on
 * Generate having assigned them first.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using static LanreVex_Data.Localizations.Localizer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanreVex.BackOffice.Helpers;
using System.Dynamic;
using LanreVex.BackOffice.Models.Reports;
using LanreVex.BackOffice.Helpers.Print;

namespace LanreVex.BackOffice.PdfReports
{
    public class JournalReportSmall
    {
        /// <summary>
        /// Background colour for the totals row under each section.
        /// </summary>
        static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        /// <summary>
        /// These fonts are reassigned on every Generate call and read by every helper. Until
        /// Generate has run once they are null.
        /// </summary>
        static Font _textFont;
        static Font _textFontBold;
        static Font _textFontSmall;
        static Font _largeFont;

        /// <summary>
        /// MultipliedLeading factors: 1.5 is used for the header lines and 1.3 for the text in body
        /// cells.
        /// </summary>
        static float _textLeading = 1.5f;
        static float _textLeadingSmall = 1.3f;

        /// <summary>
        /// Returns null for a null model. Sections always appear in this order: payment, operator,
        /// product, tax, invoice. An empty but non-null list still produces a header row and a
        /// total.
        /// </summary>
        public static byte[] Generate(JournalPrintData model, bool DisplayPaymentMethod, bool DisplayOperator, bool DisplayPartner, bool DisplayProduct, bool DisplayTax, bool DisplayInvoice)
        {
            if (model == null)
                return null;

            using var mStream = new MemoryStream();
            // MillimetersToPoints converts at 72/25.4, so the page is about 204 by 652 points. The
            // 18-point left and right margins leave about 168 points for content.
            var document = new Document(new Rectangle(Utilities.MillimetersToPoints(72), Utilities.MillimetersToPoints(230)));
            document.SetMargins(18, 18, 2, 0);
            var pdfWriter = PdfWriter.GetInstance(document, mStream);

            // The fonts must be set before the first Add, because the header and table helpers
            // read them.
            _textFont = FontHelper.GetUnicodeFont(8f);
            _textFontSmall = FontHelper.GetUnicodeFont(6.5f);
            _textFontBold = FontHelper.GetUnicodeFont(8f, Font.BOLD);
            _largeFont = FontHelper.GetUnicodeFont(11);

            // Stops the writer from closing mStream when the document closes. The stream's
            // lifetime is handled by this method instead.
            pdfWriter.CloseStream = false;
            // Open must come before any Add call.
            document.Open();
            document.Add(GenerateInvoiceTopInto(model));

            if (DisplayPaymentMethod && model.PaymentTypes != null)
            {
                var widths = new[] { 1f, 1f };
                var alignments = new[] { Element.ALIGN_LEFT, Element.ALIGN_RIGHT };
                var titles = new List<string> { Loc.PaymentMethod, Loc.Revenue };
                var data = new List<string>();
                // Each item adds exactly two strings, name then revenue, one per title. The data
                // list therefore holds one row per item in row-major order.
                model.PaymentTypes.ForEach(item =>
                {
                    data.Add(item.Name);
                    // The n2 format gives two decimals with group separators in the current
                    // culture, for example 1234.5 becomes "1,234.50" under en-US.
                    data.Add(string.Format("{0:n2}", item.Price));
                });
                // Only this table passes 20 points of spacing; later sections use the default of
                // 10.
                document.Add(GenerateContentTable(widths, alignments, titles, data, 20f));
                // The total printed is the model's precomputed TotalByPayment, not a sum of the
                // rows above.
                document.Add(GenerateTotalsTable(string.Format("{0:n2}", model.TotalByPayment)));
            }

            if (DisplayOperator && model.Clerks != null)
            {
                var widths = new[] { 1f, 1f };
                var alignments = new[] { Element.ALIGN_LEFT, Element.ALIGN_RIGHT };
                var titles = new List<string>() { Loc.Operator, Loc.Revenue };
                var data = new List<string>();
                // operators
                model.Clerks.ForEach(item =>
                {
                    data.Add(item.Name);
                    data.Add(string.Format("{0:n2}", item.Price));
                });
                document.Add(GenerateContentTable(widths, alignments, titles, data));
                document.Add(GenerateTotalsTable(string.Format("{0:n2}", model.TotalByClerks)));
            }

            if (DisplayProduct && model.Products != null)
            {
                // products
                var widths = new[] { 4f, 2f, 2f, 3f };
                // The widths are relative, so with 4:2:2:3 the name column gets 4/11 of the table
                // width.
                var alignments = new[] { Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT };
                var titles = new List<string> { Loc.ProductName, Loc.QuantityShort, Loc.Price, Loc.Revenue };

                var data = new List<string>();
                model.Products.ForEach(item =>
                {
                    data.Add(item.Name);
                    // Quantity is also formatted with two decimals.
                    data.Add(string.Format("{0:n2}", item.Quantity));
                    data.Add(string.Format("{0:n2}", item.ItemPrice));
                    data.Add(string.Format("{0:n2}", item.Price));
                });
                document.Add(GenerateContentTable(widths, alignments, titles, data));
                document.Add(GenerateTotalsTable(string.Format("{0:n2}", model.TotalByProducts)));
            }

            if (DisplayTax && model.Taxes != null)
            {
                // taxes
                var widths = new[] { 4f, 2f, 2f, 2f };
                var alignments = new[] { Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT };
                var titles = new List<string>() { Loc.Tax, Loc.VAT, Loc.Price, Loc.Value };

                var data = new List<string>();

                model.Taxes.ForEach(item =>
                {
                    data.Add(item.Name);
                    data.Add(string.Format("{0:n2}", item.Tax));
                    data.Add(string.Format("{0:n2}", item.PriceWithoutTax));
                    // The tax value is Price minus PriceWithoutTax, for example 12.20 − 10.00 =
                    // 2.20.
                    data.Add(string.Format("{0:n2}", item.Price - item.PriceWithoutTax));
                });

                document.Add(GenerateContentTable(widths, alignments, titles, data));
                // This total is summed from the rows here, while the other sections print a total
                // already stored on the model.
                document.Add(GenerateTotalsTable(string.Format("{0:n2}", model.Taxes?.Sum(x => x.Price - x.PriceWithoutTax))));
            }

            if (DisplayInvoice && model.Invoices != null)
            {
                // invoices
                var widths = new[] { 1f, 1f };
                var alignments = new[] { Element.ALIGN_LEFT, Element.ALIGN_RIGHT };
                var titles = new List<string>() { Loc.BillNo, Loc.Amount };
                var data = new List<string>();
                model.Invoices.ForEach(item =>
                {
                    data.Add(item.Name);
                    data.Add(string.Format("{0:n2}", item.Price));
                });
                document.Add(GenerateContentTable(widths, alignments, titles, data));
                document.Add(GenerateTotalsTable(string.Format("{0:n2}", model.TotalByInvoices)));
            }

            // Close writes the finished PDF into mStream, so ToArray has to come after it.
            document.Close();
            var imageBytes = mStream.ToArray();
            mStream.Position = 0;
            mStream.Dispose();
            pdfWriter.Close();
            return imageBytes;
        }

        /// <summary>
        /// Builds a one-column table with two rows. The first holds the journal number, the date
        /// range, the invoice number range and two totals; the second holds the company details.
        /// </summary>
        static IElement GenerateInvoiceTopInto(JournalPrintData model)
        {
            var headerTable = new PdfPTable(1)
            {
                WidthPercentage = 100
            };

            // title and reference from Journal
            var titleAndRef = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = PdfPCell.NO_BORDER
            };

            var paragraph = new Paragraph();
            var journalNumberParagraph = new Paragraph(Loc.JournalNumber + " " + model.JournalNumber, _largeFont)
            {
                SpacingAfter = 2,
            };
            paragraph.Add(journalNumberParagraph);
            // Dates print as two-digit day, two-digit month and four-digit year, separated by
            // dots.
            paragraph.Add(PdfHelper.GetParagraph(Loc.From + ": ", string.Format("{0:dd.MM.yyyy}", model.DateFrom), _textLeading, _textFontBold, _textFont));
            // The end date comes from model.CashReg.Date.
            paragraph.Add(PdfHelper.GetParagraph(Loc.To + ": ", string.Format("{0:dd.MM.yyyy}", model.CashReg.Date), _textLeading, _textFontBold, _textFont));
            paragraph.Add(PdfHelper.GetParagraph(Loc.InvoiceNumber + " " + Loc.From.ToLower() + ": ", model.InvoiceFrom, _textLeading, _textFontBold, _textFont));
            paragraph.Add(PdfHelper.GetParagraph(Loc.InvoiceNumber + " " + Loc.To.ToLower() + ": ", model.InvoiceTo, _textLeading, _textFontBold, _textFont));
            titleAndRef.AddElement(paragraph);

            // totals
            var totalTable = new PdfPTable(new[] { 2f, 1f }) { WidthPercentage = 65, HorizontalAlignment = Element.ALIGN_LEFT, SpacingBefore = 5 };
            // Label cells have zero padding, while the value cells keep iTextSharp's default
            // padding.
            totalTable.AddCell(new PdfPCell(new Phrase(Loc.InvoiceAmount + ": ", _textFontBold)) { Border = 0, Padding = 0 });
            // The invoice amount is taken from model.CashReg.Value.
            totalTable.AddCell(new PdfPCell(new Phrase(string.Format("{0:n2}", model.CashReg.Value), _textFont)) { Border = 0, HorizontalAlignment = Element.ALIGN_RIGHT });
            totalTable.AddCell(new PdfPCell(new Phrase(Loc.CashInRegister + ": ", _textFontBold)) { Border = 0, Padding = 0 });
            // Cash in register sums only the payment types whose SetOf is "G". A null
            // PaymentTypes list counts as zero. model.CashReg is also
            // dereferenced here and on the "To" date line.
            totalTable.AddCell(new PdfPCell(new Phrase(string.Format("{0:n2}", model.PaymentTypes?.Where(x=>x.SetOf == "G").Sum(x => x.Price) ?? 0), _textFont)) { Border = 0, HorizontalAlignment = Element.ALIGN_RIGHT });
            titleAndRef.AddElement(totalTable);

            headerTable.AddCell(titleAndRef);

            // company details
            var companyDetails = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = PdfPCell.NO_BORDER,
                PaddingTop= 5
                
            };

            var companyDetailsParagraph = new Paragraph();
            companyDetailsParagraph.Add(new Paragraph(model.CompanyName, _textFontBold) { MultipliedLeading = _textLeading, Alignment = Element.ALIGN_LEFT });
            companyDetailsParagraph.Add(new Paragraph(model.CompanyAddress, _textFont) { MultipliedLeading = _textLeading, Alignment = Element.ALIGN_LEFT });
            // Only the TRR line is skipped when it is empty. The remaining company lines are
            // always added, even when their values are empty.
            if (!string.IsNullOrEmpty(model.CompanyTRR))
            {
                companyDetailsParagraph.Add(new Paragraph(model.CompanyTRR, _textFont) { MultipliedLeading = _textLeading, Alignment = Element.ALIGN_LEFT });
            }

            companyDetailsParagraph.Add(new Paragraph(Loc.VAT + ": " + model.CompanyVAT, _textFont) { MultipliedLeading = _textLeading, Alignment = Element.ALIGN_LEFT });
            companyDetailsParagraph.Add(new Paragraph(Loc.CompanyIdShort + ": " + model.CompanyID, _textFont) { MultipliedLeading = _textLeading, Alignment = Element.ALIGN_LEFT });
            companyDetailsParagraph.Add(new Paragraph(Loc.CompanyUnitShort + ": " + model.CompanyUnit, _textFont) { MultipliedLeading = _textLeading, Alignment = Element.ALIGN_LEFT });
            companyDetailsParagraph.Add(new Paragraph(model.CompanyUnitDescription, _textFont) { MultipliedLeading = _textLeading, Alignment = Element.ALIGN_LEFT });
            companyDetailsParagraph.Add(new Paragraph(model.CompanyUnitAddress, _textFont) { MultipliedLeading = _textLeading, Alignment = Element.ALIGN_LEFT });

            companyDetails.AddElement(companyDetailsParagraph);

            headerTable.AddCell(companyDetails);

            return headerTable;
        }

        /// <summary>
        /// The number of titles sets the row width. Data is a flat row-major list, and alignments
        /// needs one entry for each title. For example, with 2 titles and 6 strings, the table gets
        /// one header row and three body rows.
        /// </summary>
        static IElement GenerateContentTable(float[] widths, int[] alignments, List<string> titles, List<string> data, float spacingBefore = 10)
        {
            var table = new PdfPTable(widths)
            {
                WidthPercentage = 100,
                SpacingBefore = spacingBefore,
            };

            int index = 0;
            foreach (var el in titles)
            {
                // Header cells take the alignment at the same index as their title.
                table.AddCell(GenerateHeaderCell(el, alignments[index]));
                index++;
            }

            index = 0;
            foreach (var el in data)
            {
                // The alignment index is index modulo the column count, so index 5 with 2 columns
                // uses alignment 1. Cells with index >= data.Count − titles.Count form the last
                // row and get the thick bottom border; with 6 strings and 2 columns, those are
                // indices 4 and 5.
                table.AddCell(GenerateBodyCell(el, alignments[index % titles.Count], index >= data.Count - titles.Count));
                index++;
            }
            return table;
        }

        /// <summary>
        /// A full-width, right-aligned bold total in a shaded cell. Its spacing of 0.5 points keeps
        /// it close under the table before it.
        /// </summary>
        static IElement GenerateTotalsTable(string total)
        {
            var totalTable = new PdfPTable(1)
            {
                WidthPercentage = 100,
                SpacingBefore = 0.5f
            };
            // Only the bottom border is drawn, and the cell is at least 16 points high.
            totalTable.AddCell(new PdfPCell(new Phrase(total, _textFontBold)) { Border = 0, BorderWidthBottom = 0.2f, HorizontalAlignment = Element.ALIGN_RIGHT, VerticalAlignment = Element.ALIGN_MIDDLE, BackgroundColor = LIGHT_SHADE, MinimumHeight = 16 });
            return totalTable;
        }

        /// <summary>
        /// Header cells get thin top and bottom borders on a light gray background, with text
        /// vertically centred.
        /// </summary>
        static PdfPCell GenerateHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT)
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
        /// Body cells draw a 0.05-point hairline below each row, or a 0.8-point line when
        /// borderBottom marks the last row.
        /// </summary>
        static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false)
        {
            var cell = new PdfPCell
            {
                Border = 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_TOP,
                PaddingTop = 1,
                PaddingBottom = 3,
                BorderWidthBottom = borderBottom ? 0.8f : 0.05f
            };
            // The text is added with AddElement, which puts the cell in composite mode. In that
            // mode iTextSharp uses the paragraph's Alignment rather than the cell's, so the
            // alignment is set on the paragraph as well.
            cell.AddElement(new Paragraph(text, _textFont) { MultipliedLeading = _textLeadingSmall, Alignment = horizontalAlignment });
            return cell;
        }
    }
}
