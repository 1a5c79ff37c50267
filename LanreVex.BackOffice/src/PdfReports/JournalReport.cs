/*
 * Builds a journal report as a PDF in memory with iTextSharp and returns its bytes. Generate first
 * assigns the static fonts, then adds a header table and, for each enabled section whose list is
 * present, a content table followed by a totals table. The section lists are flattened into string
 * lists that GenerateContentTable splits into rows by column count, using the header and body cell
 * helpers for styling. The helpers read the static font fields, so they depend on Generate having
 * set them first, and every call to Generate shares and overwrites those fields.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models.Reports;
using LanreVex_Data.Localizations;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.BackOffice.PdfReports
{
    public class JournalReport
    {
        /// <summary>
        /// Background colour of the total cell in each totals table.
        /// </summary>
        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        /// <summary>
        /// The font fields stay null until Generate assigns them, and every helper below reads them
        /// when it builds paragraphs and cells.
        /// </summary>
        private static Font _textFont;
        private static Font _textFontBold;
        private static Font _textFontSmall;
        private static Font _largeFont;
        /// <summary>
        /// Multiplied leading for the header block paragraphs; the smaller value below is used
        /// inside body table cells.
        /// </summary>
        private static float _textLeading = 1.5F;
        private static float _textLeadingSmall = 1.3F;

        /// <summary>
        /// Returns null for a null model. Each Display flag adds its section only when the matching
        /// list is non-null. Sections always appear in the order payment methods, operators,
        /// products, taxes, invoices, each followed by its own total.
        /// </summary>
        public static byte[] Generate(JournalPrintData model, bool DisplayPaymentMethod, bool DisplayOperator, bool DisplayPartner, bool DisplayProduct, bool DisplayTax, bool DisplayInvoice)
        {
            if (model == null)
            {
                return null;
            }

            using (MemoryStream memoryStream = new MemoryStream())
            {
                Document document = new Document();
                // iTextSharp takes the margins in the order left, right, top, bottom, so the left
                // margin (55pt) is the widest.
                document.SetMargins(55F, 28F, 22F, 22F);

                PdfWriter writer = PdfWriter.GetInstance(document, memoryStream);

                // The fonts are assigned before any content is built because the header and table
                // helpers read these static fields.
                _textFont = FontHelper.GetUnicodeFont(8);
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f);
                _textFontBold = FontHelper.GetUnicodeFont(8, style: Font.BOLD);
                _largeFont = FontHelper.GetUnicodeFont(11);

                // Keeps memoryStream open when the document closes, so its bytes can still be read
                // with ToArray afterwards.
                writer.CloseStream = false;

                document.Open();
                
                document.Add(GenerateInvoiceTopInto(model));

                if (DisplayPaymentMethod && model.PaymentTypes != null)
                {
                    // The data list is flat, with two entries per payment type (name, amount).
                    // GenerateContentTable splits it into rows by the number of titles, so the
                    // entry count per item must match the column count.
                    List<string> data = new List<string>();
                    model.PaymentTypes.ForEach(item =>
                    {
                        data.Add(item.Name);
                        data.Add(string.Format("{0:n2}", item.Price));
                    });

                    // Alignment 0 is left and 2 is right. This first section passes 20 as its
                    // spacing before, where the other sections use the default of 10.
                    document.Add(GenerateContentTable(new float[] { 1, 1 }, new int[] { 0, 2 }, new List<string> { Loc.PaymentMethod, Loc.Revenue }, data, 20));
                    document.Add(GenerateTotalsTable(string.Format("{0:n2}", model.TotalByPayment)));
                }
                

                if (DisplayOperator && model.Clerks != null)
                {
                    List<string> data = new List<string>();
                    model.Clerks.ForEach(item =>
                    {
                        data.Add(item.Name);
                        data.Add(string.Format("{0:n2}", item.Price));
                    });

                    document.Add(GenerateContentTable(new float[] { 1, 1 }, new int[] { 0, 2 }, new List<string> { Loc.Operator, Loc.Revenue }, data));
                    document.Add(GenerateTotalsTable(string.Format("{0:n2}", model.TotalByClerks)));
                }

                if (DisplayProduct && model.Products != null)
                {
                    List<string> data = new List<string>();
                    model.Products.ForEach(item =>
                    {
                        data.Add(item.Name);
                        // Quantity is formatted with two decimals like the money columns, so 3
                        // prints as 3.00.
                        data.Add(string.Format("{0:n2}", item.Quantity));
                        data.Add(string.Format("{0:n2}", item.ItemPrice));
                        data.Add(string.Format("{0:n2}", item.Price));
                    });

                    // With widths 6,2,2,2 the name column takes 6/12, half the table width, and
                    // each number column takes a sixth.
                    document.Add(GenerateContentTable(new float[] { 6, 2, 2, 2 }, new int[] { 0, 0, 0, 2 }, new List<string> { Loc.ProductName, Loc.Quantity, Loc.Price, Loc.Revenue }, data));
                    document.Add(GenerateTotalsTable(string.Format("{0:n2}", model.TotalByProducts)));
                }

                if (DisplayTax && model.Taxes != null)
                {
                    List<string> data = new List<string>();
                    model.Taxes.ForEach(item =>
                    {
                        data.Add(item.Name);
                        data.Add(string.Format("{0:n2}", item.Tax));
                        data.Add(string.Format("{0:n2}", item.TaxBase));
                        data.Add(string.Format("{0:n2}", item.TaxValue));
                    });

                    document.Add(GenerateContentTable(new float[] { 6, 2, 2, 2 }, new int[] { 0, 0, 0, 2 }, new List<string> { Loc.Tax, Loc.VATPercent, Loc.PriceWithoutTax, Loc.Value }, data));
                    // Unlike the other sections, the tax total is summed here from the TaxValue of
                    // each listed tax rather than read from a model total.
                    document.Add(GenerateTotalsTable(string.Format("{0:n2}", model.Taxes?.Sum(x => x.TaxValue))));
                }

                if (DisplayInvoice && model.Invoices != null)
                {
                    List<string> data = new List<string>();
                    model.Invoices.ForEach(item =>
                    {
                        data.Add(item.Name);
                        data.Add(string.Format("{0:n2}", item.Price));
                    });

                    document.Add(GenerateContentTable(new float[] { 1, 1 }, new int[] { 0, 2 }, new List<string> { Loc.BillNo, Loc.Amount }, data));
                    document.Add(GenerateTotalsTable(string.Format("{0:n2}", model.TotalByInvoices)));
                }

                // Closing the document writes the finished PDF into memoryStream, so this must
                // come before ToArray.
                document.Close();

                // ToArray copies the buffered bytes, so the returned array stays valid after the
                // stream is disposed below.
                byte[] bytes = memoryStream.ToArray();
                memoryStream.Position = 0;
                memoryStream.Dispose();

                writer.Close();

                return bytes;
            }
        }

        /// <summary>
        /// Builds a borderless two-column header table. The left cell holds journal number, date
        /// range, invoice number range, invoice amount and cash in register. The right cell holds
        /// the company details, right-aligned.
        /// </summary>
        private static IElement GenerateInvoiceTopInto(JournalPrintData model)
        {
            //top table
            PdfPTable Table = new PdfPTable(new float[] { 1, 1 })
            {
                WidthPercentage = 100,
            };

            //left part - FROM
            PdfPCell leftCell = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = PdfPCell.NO_BORDER
            };
            
            Paragraph content = new Paragraph();

            Paragraph FromCustomer = new Paragraph(Loc.JournalNumber + " " + model.JournalNumber, _largeFont)
            {
                SpacingAfter = 2
            };
            content.Add(FromCustomer);
            // The date range runs from model.DateFrom to the date of model.CashReg, and both are
            // formatted as day.month.year.
            content.Add(PdfHelper.GetParagraph(Loc.From + ": ", string.Format("{0:dd.MM.yyyy}", model.DateFrom), _textLeading, _textFontBold, _textFont));
            content.Add(PdfHelper.GetParagraph(Loc.To + ": ", string.Format("{0:dd.MM.yyyy}", model.CashReg.Date), _textLeading, _textFontBold, _textFont));
            // The label is built by joining the invoice number text with the lowercased From or To
            // text.
            content.Add(PdfHelper.GetParagraph(Loc.InvoiceNumber + " " + Loc.From.ToLower() + ": ", model.InvoiceFrom, _textLeading, _textFontBold, _textFont));
            content.Add(PdfHelper.GetParagraph(Loc.InvoiceNumber + " " + Loc.To.ToLower() + ": ", model.InvoiceTo, _textLeading, _textFontBold, _textFont));
            content.Add(PdfHelper.GetParagraph(Loc.InvoiceAmount + ": ", string.Format("{0:n2}", model.CashReg.Value), _textLeading, _textFontBold, _textFont));
            // A null PaymentTypes list counts as zero cash in register. Only payment types whose
            // SetOf equals "G" count toward the cash in register.
            content.Add(PdfHelper.GetParagraph(Loc.CashInRegister + ": ", string.Format("{0:n2}", model.PaymentTypes?.Where(x => x.SetOf == "G").Sum(x => x.Price) ?? 0), _textLeading, _textFontBold, _textFont));

            leftCell.AddElement(content);

            Table.AddCell(leftCell);

            //Right part
            PdfPCell rightCell = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_RIGHT,
                Border = PdfPCell.NO_BORDER
            };

            Paragraph RightContent = new Paragraph();
            RightContent.Add(new Paragraph(model.CompanyName, _textFontBold)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_RIGHT,
            });
            RightContent.Add(new Paragraph(model.CompanyAddress, _textFont)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_RIGHT
            });
            // Only the TRR line is skipped when empty. The other company lines are added even when
            // their values are null or empty.
            if (!string.IsNullOrEmpty(model.CompanyTRR))
            {

                RightContent.Add(new Paragraph(model.CompanyTRR, _textFont)
                {
                    MultipliedLeading = _textLeading,
                    Alignment = Element.ALIGN_RIGHT
                });
            }
            RightContent.Add(new Paragraph(Loc.VAT + ": " + model.CompanyVAT, _textFont)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_RIGHT
            });
            RightContent.Add(new Paragraph(Loc.CompanyIdShort + ": " + model.CompanyID, _textFont)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_RIGHT
            });
            RightContent.Add(new Paragraph(Loc.CompanyUnitShort + ": " + model.CompanyUnit, _textFont)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_RIGHT
            });
            RightContent.Add(new Paragraph(model.CompanyUnitDescription, _textFont)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_RIGHT
            });
            RightContent.Add(new Paragraph(model.CompanyUnitAddress, _textFont)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_RIGHT
            });

            rightCell.AddElement(RightContent);
            Table.AddCell(rightCell);

            return Table;
        }

        /// <summary>
        /// Adds a header row from titles, then lays the flat data list into rows of titles.Count
        /// cells. alignments must have at least titles.Count entries. An empty data list yields a
        /// table with only the header row.
        /// </summary>
        private static IElement GenerateContentTable(float[] widths, int[] alignments, List<string> titles, List<string> data, float spacingBefore = 10)
        {
            PdfPTable bodyTable = new PdfPTable(widths)
            {
                WidthPercentage = 100,
                SpacingBefore = spacingBefore
            };

            int index = 0;
            foreach (string title in titles)
            {
                // The header cell at position i uses alignments[i], so each header lines up with
                // its column.
                bodyTable.AddCell(GenerateHeaderCell(title, alignments[index]));
                index++;
            }

            index = 0;
            foreach (string text in data)
            {
                // index % titles.Count picks the column's alignment. The last titles.Count entries
                // form the final row and get the thicker bottom border. For example, with 2 titles
                // and 6 entries, indices 4 and 5 satisfy index >= 6 - 2, so only they are marked.
                bodyTable.AddCell(GenerateBodyCell(text, alignments[index % titles.Count], index >= (data.Count - titles.Count)));
                index++;
            }

            return bodyTable;
        }

        /// <summary>
        /// Builds a one-row table at 3:1 widths. An empty borderless cell fills the left three
        /// quarters, which places the bold, shaded total in the right quarter, just under the last
        /// column.
        /// </summary>
        private static IElement GenerateTotalsTable(string total)
        {
            PdfPTable totalTable = new PdfPTable(new float[] { 3, 1 })
            {
                WidthPercentage = 100,
                SpacingBefore = 0.5F
            };

            PdfPCell totalLabel = new PdfPCell
            {
                Border = PdfPCell.NO_BORDER
            };
            // The blank cell is needed so the total lands in the second column instead of the
            // first.
            totalTable.AddCell(totalLabel);
            totalTable.AddCell(new PdfPCell(new Phrase(total, _textFontBold))
            {
                Border = PdfPCell.NO_BORDER,
                BorderWidthBottom = 0.2F,
                HorizontalAlignment = Element.ALIGN_RIGHT,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                BackgroundColor = LIGHT_SHADE,
                MinimumHeight = 16
            });

            return totalTable;
        }

        /// <summary>
        /// Bold text on light grey with thin top and bottom rules. horizontalAlignment uses the
        /// iTextSharp Element values, 0 meaning left.
        /// </summary>
        private static PdfPCell GenerateHeaderCell(string text, int horizontalAlignment = 0)
        {
            return new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = PdfPCell.NO_BORDER,
                BorderWidthTop = 0.2F,
                BorderWidthBottom = 0.2F,
                BackgroundColor = BaseColor.LightGray,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                MinimumHeight = 16
            };
        }

        /// <summary>
        /// borderBottom selects a 0.8pt bottom rule for the last row and a 0.05pt hairline for
        /// every other row.
        /// </summary>
        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = 0, bool borderBottom = false)
        {
            PdfPCell cell = new PdfPCell
            {
                Border = PdfPCell.NO_BORDER,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_TOP,
                PaddingTop = 1,
                PaddingBottom = 3,
                BorderWidthBottom = borderBottom ? 0.8F : 0.05F
            };

            // The text is added as an element rather than as the cell phrase, so iTextSharp takes
            // the alignment from the paragraph. That is why horizontalAlignment is also set on the
            // paragraph here.
            cell.AddElement(new Paragraph(text, _textFont) { MultipliedLeading = _textLeadingSmall, Alignment = horizontalAlignment });

            return cell;
        }
    }
}
