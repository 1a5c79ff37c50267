/*
 * Builds a cash-register invoice as a PDF from an InvoiceReportViewModel and returns its bytes,
 * using iTextSharp for layout and ZXing for the QR code. Generate first assigns the static fonts,
 * then opens a document on a memory stream and appends self-contained tables in a fixed order:
 * header, partner block, invoice data, invoice number, item table, totals, optional tax and excise
 * tables, optional clause, and the fiscal block with the QR code. The cell factories at the bottom
 * read the static fonts, so they only work after Generate has assigned them. Every call of the
 * class shares those static fields.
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
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ZXing;
using ZXing.QrCode;
using Font = iTextSharp.text.Font;
using Image = iTextSharp.text.Image;

namespace LanreVex.BackOffice.PdfReports
{
    public class CashRegisterInvoiceRS
    {
        /// <summary>
        /// Background colour that GenerateTotalsTableCell applies to label cells when
        /// backgroundShade is true.
        /// </summary>
        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        /// <summary>
        /// Multiplied leading of 1.3 for header and fiscal paragraphs. The smaller value of 1.0
        /// keeps table body rows compact.
        /// </summary>
        private static float _textLeading = 1.3f;
        private static float _textLeadingSmall = 1.0f;

        /// <summary>
        /// Each Generate call reassigns the fonts. Helpers that run before that assignment would
        /// get null fonts.
        /// </summary>
        private static Font _textFont;
        private static Font _textFontBold;
        private static Font _textFontSmall;

        private static Font _largeFont;
        private static Font _largeFontBold;

        /// <summary>
        /// Returns null for a null model. isVATObligee decides whether the nonbinding clause is
        /// printed, and isPreview decides whether the page events receive a preview label.
        /// </summary>
        public static byte[] Generate(InvoiceReportViewModel model, bool isVATObligee, bool isPreview)
        {
            if (model == null) return null;

            using (var stream = new MemoryStream())
            {
                var document = new Document();
                // iTextSharp's SetMargins takes left, right, top and bottom in points, so the left
                // margin here is the widest at 55.
                document.SetMargins(55, 28f, 22f, 22f);

                var writter = PdfWriter.GetInstance(document, stream);
                // The page event handler receives the uppercased localized preview text only for
                // previews, and null otherwise.
                writter.PageEvent = new InvoiceWiterEvents(isPreview ? Loc.Preview.ToUpper() : null, true);

                //fonti
                _textFont = FontHelper.GetUnicodeFont(7.7f, Font.NORMAL);
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f, Font.NORMAL);
                _textFontBold = FontHelper.GetUnicodeFont(7.7f, Font.BOLD);

                _largeFont = FontHelper.GetUnicodeFont(16, Font.NORMAL);
                _largeFontBold = FontHelper.GetUnicodeFont(16, Font.BOLD);

                // Keeps the MemoryStream open after document.Close, so that ToArray can still read
                // the finished PDF.
                writter.CloseStream = false;
                document.Open();

                // The order of these Add calls is the order in which the sections appear on the
                // page.
                document.Add(GenerateInvoiceTopInfo(model));
                document.Add(GeneratePartnerData(model));
                document.Add(GenerateInvoiceData(model));
                document.Add(GenerateInvoiceNumber(model));
                document.Add(GenerateInvoiceTable(model));
                document.Add(GenerateTotalsTable(model));

                // Both tax tables need VAT mode and a non-zero TotalTax. For example, an invoice
                // in VAT mode whose items all carry a zero rate has TotalTax 0, so both tables are
                // left out.
                if (model.IsInVAT && model.TotalTax != 0)
                {
                    document.Add(GenerateTaxRatesTable(model));
                    document.Add(GenerateTaxDataTable(model));
                }

                // The excise table is added only for a strictly positive excise total, so a zero
                // total skips it.
                if (model.TotalExcise > decimal.Zero)
                {
                    document.Add(GenerateExciseTable(model));
                }

                // The nonbinding clause is printed only when the issuer is not a VAT obligee.
                if (!isVATObligee)
                {
                    document.Add(new Paragraph(new Chunk(Loc.NonbindingClause, _textFont))
                    {
                        SpacingAfter = 5
                    });
                }

                // QR output is always requested here, but GenerateFiscalData still leaves the QR
                // cell empty when model.QRCode is empty.
                document.Add(GenerateFiscalData(model, true));

                document.Close();

                // ToArray copies the whole buffer whatever the stream position is, so the bytes
                // are captured here.
                byte[] data = stream.ToArray();
                stream.Position = 0;
                stream.Dispose();
                writter.Close();

                return data;
            }
        }

        /// <summary>
        /// Two full-width columns: the logo on the left, and on the right the company text stacked
        /// above the fiscalisation location, address and district.
        /// </summary>
        private static IElement GenerateInvoiceTopInfo(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(2)
            {
                WidthPercentage = 100
            };

            // GetLogoImage always returns an image, a blank 16x16 one when there is no logo, so
            // the left cell always exists. The false argument tells iText not to stretch the image
            // to the cell.
            PdfPCell logoCell = new PdfPCell(GetLogoImage(model.CompanyLogo), false)
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_TOP,
                Border = 0
            };

            table.AddCell(logoCell);

            PdfPCell cell = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_RIGHT,
                Border = 0
            };

            // Content added through AddElement puts the cell in composite mode, where the cell's
            // HorizontalAlignment is ignored. Each nested paragraph therefore sets its own right
            // alignment.
            Paragraph p = new Paragraph();
            // SpacingAfter separates the company text from the fiscalisation lines below it.
            p.Add(new Paragraph(model.CompanyPrtTextA, _textFont)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_RIGHT,
                SpacingAfter = 5
            });
            p.Add(new Paragraph(model.FiscalisationLocation, _textFont)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_RIGHT
            });
            p.Add(new Paragraph(model.FiscalisationAddress, _textFont)
            {
                MultipliedLeading=_textLeading,
                Alignment = Element.ALIGN_RIGHT
            });
            p.Add(new Paragraph(model.FiscalisationDistrict, _textFont)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_RIGHT
            });
            cell.AddElement(p);
            table.AddCell(cell);

            return table;
        }

        /// <summary>
        /// Builds a 2x2 grid: a caption row with a thin bottom rule, then a detail row. The buyer
        /// column depends on Receiver and the recipient column depends on ThirdPerson.
        /// </summary>
        private static IElement GeneratePartnerData(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(2)
            {
                WidthPercentage = 100
            };

            PdfPCell cell1 = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 0.01f,
                PaddingTop = 15
            };

            // A single space stands in for the caption when there is no receiver. This keeps the
            // cell non-empty, so the underlined caption row has the same height in both columns.
            cell1.AddElement(new Paragraph(model.Receiver != null ? Loc.Buyer:" ", _textFontSmall));

            table.AddCell(cell1);

            PdfPCell cell2 = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 0.01f,
                PaddingTop = 15
            };

            cell2.AddElement(new Paragraph(model.ThirdPerson != null ? Loc.Recipient:" ", _textFontSmall));

            table.AddCell(cell2);

            // The right padding keeps long buyer details away from the recipient column.
            PdfPCell cell3 = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                PaddingRight = 50f
            };

            // The cell is added even when it is empty. PdfPTable only renders complete rows, so
            // all four cells are needed.
            if (model.Receiver != null)
            {
                cell3.AddElement(new Paragraph(model.ReceiverInfo, _textFont)
                {
                    MultipliedLeading = _textLeading
                });
            }

            table.AddCell(cell3);

            PdfPCell cell4 = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };

            if (model.ThirdPerson != null)
            {
                cell4.AddElement(new Paragraph(model.ThirdPartyInfo, _textFont)
                {
                    MultipliedLeading = _textLeading
                });
            }

            table.AddCell(cell4);

            return table;
        }

        /// <summary>
        /// Uses a three-column table at 10:5:5, so the first column takes half the width. The first
        /// row holds the "Invoice" title in large bold with AcKeyDisplay beside it, and all three
        /// cells have a 1pt bottom border, which forms one rule across the page. The second row
        /// holds three further cells that complete the table.
        /// </summary>
        private static IElement GenerateInvoiceNumber(InvoiceReportViewModel model)
        {
            // A trailing space separates the bold title from the number chunk that follows it.
            Chunk c11 = new Chunk($"{Loc.Invoice} ", _largeFontBold);
            Chunk c21 = new Chunk(model.AcKeyDisplay, _largeFont);

            PdfPTable table = new PdfPTable(new float[] { 10, 5, 5 })
            {
                WidthPercentage = 100,
            };

            Phrase p = new Paragraph();
            p.Add(c11);
            p.Add(c21);

            PdfPCell cell1 = new PdfPCell(p)
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 1,
                PaddingTop = 20,
                PaddingBottom = 8
            };

            table.AddCell(cell1);

            PdfPCell cell2 = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 1,
            };

            table.AddCell(cell2);

            table.AddCell(new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 1,
                PaddingBottom = 5
            });

            table.AddCell(new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthTop = 6
            });

            table.AddCell(new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
            });

            table.AddCell(new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
            });

            return table;
        }

        /// <summary>
        /// Builds three side-by-side columns, each a nested two-column label/value subtable that
        /// CreateInvoiceDataTableCell fills row by row. The first column holds dates and place, the
        /// second holds order references, and the third holds the issuer, date-time, cost centre
        /// and document type.
        /// </summary>
        private static IElement GenerateInvoiceData(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(3)
            {
                WidthPercentage = 100,
                SpacingBefore = 25
            };

            PdfPCell cell1 = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };

            // Weights of 4:6 give labels 40% and values 60% of the column width.
            PdfPTable subtable = new PdfPTable(new float[] { 4, 6})
            {
                WidthPercentage = 100
            };

            // The ?. operator passes a null value string when a date is missing, instead of
            // throwing.
            CreateInvoiceDataTableCell(subtable, Loc.DeliveredOn, model.Date?.ToString(Loc.DateFormat));
            CreateInvoiceDataTableCell(subtable, Loc.CurrencyDate, model.PaymentDate?.ToString(Loc.DateFormat));

            // The location prefix defaults to UserPostName. Once a fiscal date or an invoice
            // number exists, InvoiceLocation replaces it, even when InvoiceLocation is empty. For
            // example, with UserPostName "North" and no fiscal date or number, the prefix is
            // "North, ". With a fiscal date and an empty InvoiceLocation, the prefix is empty.
            string locationAndDatePrefix = !string.IsNullOrEmpty(model.UserPostName) ? model.UserPostName + ", " : string.Empty;

            if (model.FiscalDate != null || !string.IsNullOrEmpty(model.InvoiceNumber))
            {
                locationAndDatePrefix = !string.IsNullOrEmpty(model.InvoiceLocation) ? model.InvoiceLocation + ", " : string.Empty;
            }

            // The label follows the prefix: an empty prefix gives Loc.Date, and any other prefix
            // gives ContractPlaceDate. A null DeliveryDate leaves only the prefix, for example
            // "North, ".
            CreateInvoiceDataTableCell(subtable, string.IsNullOrEmpty(locationAndDatePrefix) ? Loc.Date : Loc.ContractPlaceDate, locationAndDatePrefix + model.DeliveryDate?.ToString(Loc.DateFormat));

            cell1.AddElement(subtable);

            table.AddCell(cell1);

            cell1 = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };

            subtable = new PdfPTable(new float[] { 4, 6})
            {
                WidthPercentage = 100
            };

            // The label falls back to Loc.Order when OrderText is empty. "/" plus the issue date
            // is appended only when IssueDate has a value.
            CreateInvoiceDataTableCell(subtable, string.IsNullOrEmpty(model.OrderText) ? Loc.Order : model.OrderText,
                InvoiceHelper.FormatAcKey(model.OrderNumber) + (model.IssueDate != null ? "/" + model.IssueDate?.ToString(Loc.DateFormat) : string.Empty));

            // String interpolation turns a null DeliveryNumber into an empty string. The
            // order-form date is appended only when it is present.
            CreateInvoiceDataTableCell(subtable, string.IsNullOrEmpty(model.OrderFormText) ? Loc.OrderForm : model.OrderFormText, $"{model.DeliveryNumber}" +
                (model.OrderFormDate != null ? "/" + model.OrderFormDate?.ToString(Loc.DateFormat) : string.Empty));

            cell1.AddElement(subtable);

            table.AddCell(cell1);

            cell1 = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };

            // The third column uses 55:45, giving labels more room than the 4:6 split used in the
            // other two columns.
            subtable = new PdfPTable(new float[] { 55, 45 })
            {
                WidthPercentage = 100
            };

            CreateInvoiceDataTableCell(subtable, Loc.InvoiceIssuer, model.CompanyOperator);

            // The same model.Date as in the first column, formatted here with DateTimeFormat
            // instead of DateFormat.
            CreateInvoiceDataTableCell(subtable, Loc.Date, model.Date?.ToString(Loc.DateTimeFormat));

            CreateInvoiceDataTableCell(subtable, Loc.CostCarrierBuyer, model.BuyerCostCenterId);

            CreateInvoiceDataTableCell(subtable, Loc.InvoiceType, InvoiceHelper.GetInvoiceDocumentTypeLoc(model.InvoiceDocumentType));

            cell1.AddElement(subtable);

            table.AddCell(cell1);

            return table;
        }

        /// <summary>
        /// Appends exactly two cells, a bold title and a normal-font value, so each call fills one
        /// row of a two-column subtable. It returns the same table it was given, and callers ignore
        /// that return value.
        /// </summary>
        private static IElement CreateInvoiceDataTableCell(PdfPTable table, string title, string data)
        {
            var cell = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };

            cell.AddElement(new Paragraph(title, _textFontBold));

            table.AddCell(cell);

            cell = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };

            cell.AddElement(new Paragraph(data, _textFont));

            table.AddCell(cell);

            return table;
        }

        #region InvoiceTable

        /// <summary>
        /// Uses eight columns in VAT mode and seven otherwise. The seven-column layout drops the
        /// VAT% column, and its header and body cells are skipped to match.
        /// </summary>
        private static IElement GenerateInvoiceTable(InvoiceReportViewModel model)
        {
            PdfPTable table = model.IsInVAT ? new PdfPTable(new float[] { 2.9f, 5.5f, 1.7f, 1.3f, 2f, 1.7f, 1.7f, 2.5f }) : new PdfPTable(new float[] { 2.9f, 5.5f, 1.7f, 1.3f, 2f, 1.7f, 2.5f });

            table.WidthPercentage = 100;
            table.SpacingBefore = 20;

            // Alignments are indexed by column position in the eight-column VAT layout. In non-VAT
            // mode the last header picks up index 6 and the last body cell picks up index 7, and
            // both are right-aligned.
            int[] alignments = { Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT,
                Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT};

            int counter = 0;

            List<string> headers = new List<string> { Loc.Ident, Loc.Title, Loc.Quantity, Loc.MeasUnit, Loc.Price, Loc.RebatePercent };

            if (model.IsInVAT)
            {
                headers.Add(Loc.VATPercent);
            }

            // The last column shows the value with VAT in VAT mode and the value without tax
            // otherwise.
            headers.Add(model.IsInVAT ? Loc.Value : Loc.ValueWithoutTax);

            foreach (var header in headers)
            {
                // Every header except the last gets a right divider, because the flag is false
                // only when counter equals headers.Count - 1.
                table.AddCell(GenerateInvoiceHeaderCell(header, alignments[counter], counter != headers.Count - 1));
                counter++;
            }

            // Counting restarts at 1, so counter == Items.Count is true only for the last item,
            // which alone gets the bottom rule. For example, with 3 items the counters are 1, 2
            // and 3, and only row 3 is ruled. An empty Items list leaves just the header row.
            counter = 1;

            foreach (var item in model.Items)
            {
                table.AddCell(GenerateInvoiceBodyCell(item.Ident.ToString(), alignments[0], counter == model.Items.Count));

                // Stacks the name and the optional note and description in one cell. The note and
                // description use the smaller font and add no extra spacing.
                var textParagraph = new Paragraph
                {
                    MultipliedLeading = _textLeadingSmall
                };

                textParagraph.Add(new Paragraph(item.Name, _textFont)
                {
                    MultipliedLeading = _textLeadingSmall
                });

                if (!string.IsNullOrEmpty(item.Note))
                {
                    textParagraph.Add(new Paragraph(item.Note, _textFontSmall)
                    {
                        MultipliedLeading = _textLeadingSmall,
                        SpacingBefore = 0
                    });
                }

                if (!string.IsNullOrEmpty(item.Description))
                {
                    textParagraph.Add(new Paragraph(item.Description, _textFontSmall)
                    {
                        MultipliedLeading = _textLeadingSmall,
                        SpacingBefore = 0
                    });
                }

                // The cell is created with empty text and then receives the composed paragraph, so
                // name, note and description share one table cell.
                var cell = GenerateInvoiceBodyCell("", alignments[1], counter == model.Items.Count);
                cell.AddElement(textParagraph);
                table.AddCell(cell);

                // The n2 format gives two decimals with group separators from the current culture.
                // For example, 1234.5 becomes "1,234.50" under en-US.
                table.AddCell(GenerateInvoiceBodyCell($"{item.Quantity:n2}", alignments[2], counter == model.Items.Count));
                table.AddCell(GenerateInvoiceBodyCell(item.Unit, alignments[3], counter == model.Items.Count));
                // In VAT mode both the unit price and the line total use the VAT-inclusive
                // figures.
                table.AddCell(GenerateInvoiceBodyCell($"{(model.IsInVAT ? item.PriceWithVAT : item.Price):n2}", alignments[4], counter == model.Items.Count));
                table.AddCell(GenerateInvoiceBodyCell($"{item.Rabate:n2}", alignments[5], counter == model.Items.Count));

                // The VAT cell is emitted only in VAT mode, which keeps each row's cell count
                // equal to the header count.
                if (model.IsInVAT)
                {
                    table.AddCell(GenerateInvoiceBodyCell($"{item.VAT:n2}", alignments[6], counter == model.Items.Count));
                }

                table.AddCell(GenerateInvoiceBodyCell($"{(model.IsInVAT ? item.TotalPriceWithVAT : item.TotalPrice):n2}", alignments[7], counter == model.Items.Count));
                counter++;
            }

            return table;
        }

        /// <summary>
        /// Each row has three cells at 10:3:3: a blank spacer, a shaded bold label and a
        /// right-aligned amount. The rows are total, discount when non-zero, VAT in VAT mode, and
        /// finally the bordered amount-to-pay row.
        /// </summary>
        private static IElement GenerateTotalsTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 10f, 3, 3 })
            {
                WidthPercentage = 100,
                SpacingBefore = 0.8f
            };

            table.AddCell(GenerateTotalsTableCell(""));
            table.AddCell(GenerateTotalsTableCell(Loc.Total, 0, false, true));
            // An alignment of 2 is iText's Element.ALIGN_RIGHT.
            table.AddCell(GenerateTotalsTableCell($"{model.TotalAmount:n2}", 2));

            if (model.TotalDiscount != 0)
            {
                table.AddCell(GenerateTotalsTableCell(""));
                table.AddCell(GenerateTotalsTableCell(Loc.Discount, 0, false, true));
                table.AddCell(GenerateTotalsTableCell($"{model.TotalDiscount:n2}", 2));
            }

            if (model.IsInVAT)
            {
                table.AddCell(GenerateTotalsTableCell(""));
                table.AddCell(GenerateTotalsTableCell(Loc.VAT, 0, false, true));
                // The VAT figure is summed from model.Taxes rather than read from TotalTax. For
                // example, taxes of 20.00 and 5.00 print 25.00.
                table.AddCell(GenerateTotalsTableCell($"{model.Taxes.Sum(x => x.TaxAmount):n2}", 2));
            }

            table.AddCell(GenerateTotalsTableCell(""));
            // The label includes the currency. border true adds top and bottom rules and raises
            // the padding from 3 to 6.
            table.AddCell(GenerateTotalsTableCell(Loc.ToPay + " " + model.Currency, 0, true, true));
            // The payable amount is TotalAmountWithTax in VAT mode and TotalAmount otherwise.
            table.AddCell(GenerateTotalsTableCell($"{(model.IsInVAT ? model.TotalAmountWithTax:model.TotalAmount):n2}", 2, true));

            return table;
        }

        /// <summary>
        /// Prints one row per tax with its base, tax and payable amounts, under gray header cells.
        /// Only the last row gets the bottom rule.
        /// </summary>
        private static IElement GenerateTaxRatesTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 10f, 3, 3, 4 })
            {
                WidthPercentage = 100,
                SpacingBefore = 5
            };

            int[] alignments = { Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };
            int counter = 0;

            // Only the first header is uppercased, with the invariant culture.
            List<string> headers = new List<string>
            {
                Loc.TaxRates.ToUpperInvariant(),
                Loc.BaseAmountShort,
                Loc.VAT,
                Loc.Value
            };

            foreach (var header in headers)
            {
                table.AddCell(GenerateHeaderCell(header, alignments[counter]));
                counter++;
            }

            // Counting restarts at 1 so that only the final tax row matches Taxes.Count.
            counter = 1;

            foreach (var tax in model.Taxes)
            {
                table.AddCell(GenerateBodyCell(tax.TaxName, alignments[0], counter == model.Taxes.Count));
                table.AddCell(GenerateBodyCell($"{tax.BaseAmount:n2}", alignments[1], counter == model.Taxes.Count));
                table.AddCell(GenerateBodyCell($"{tax.TaxAmount:n2}", alignments[2], counter == model.Taxes.Count));
                table.AddCell(GenerateBodyCell($"{tax.PayAmount:n2}", alignments[3], counter == model.Taxes.Count));
                counter++;
            }

            return table;
        }

        /// <summary>
        /// Lists the fiscal code, name, rate and amount for each tax, then a full-width total-VAT
        /// row.
        /// </summary>
        private static IElement GenerateTaxDataTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 2, 4, 1.2f, 2.8f })
            {
                WidthPercentage = 100,
                SpacingBefore = 0
            };

            int[] alignments = { Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT };
            int counter = 0;

            List<string> headers = new List<string>
            {
                Loc.TypeShort,
                Loc.Title,
                "%",
                Loc.VATValue,
            };

            foreach (var header in headers)
            {
                // No third argument is passed, so borderRight keeps its default of true and every
                // header here, including the last, gets a right divider.
                table.AddCell(GenerateInvoiceHeaderCell(header, alignments[counter]));
                counter++;
            }

            counter = 1;

            foreach (var tax in model.Taxes)
            {
                table.AddCell(GenerateBodyCell(tax.FiscalCode, alignments[0], counter == model.Taxes.Count));
                table.AddCell(GenerateBodyCell(tax.TaxName, alignments[1], counter == model.Taxes.Count));
                // The percent sign is appended after formatting. For example, a TaxValue of 20
                // prints "20.00%".
                table.AddCell(GenerateBodyCell($"{tax.TaxValue:n2}" + "%", alignments[2], counter == model.Taxes.Count));
                table.AddCell(GenerateBodyCell($"{tax.TaxAmount:n2}", alignments[3], counter == model.Taxes.Count));
                counter++;
            }

            var innerTable = new PdfPTable(2)
            {
                WidthPercentage = 100
            };

            innerTable.AddCell(GenerateBodyCell(Loc.TotalVAT, Element.ALIGN_LEFT, false));
            // A null Taxes list yields a total of 0.00 instead of failing on Sum.
            innerTable.AddCell(
                    GenerateBodyCell($"{(model.Taxes != null ? model.Taxes.Sum(s => s.TaxAmount) : decimal.Zero):n2}",
                    Element.ALIGN_RIGHT, false));

            // Colspan 4 spans the whole row, so the nested total table fills one complete row.
            var cell = new PdfPCell
            {
                Border = 0,
                Colspan = 4
            };

            cell.AddElement(innerTable);

            table.AddCell(cell);

            return table;
        }

        /// <summary>
        /// Uses two columns at 8:2 with headers that are always printed. Body rows appear only when
        /// Excices is not null, and the last one is ruled.
        /// </summary>
        private static IElement GenerateExciseTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 8, 2 })
            {
                WidthPercentage = 100,
            };

            int[] alignments = { Element.ALIGN_LEFT, Element.ALIGN_RIGHT };
            int counter = 0;

            List<string> headers = new List<string>
            {
                Loc.Excises,
                Loc.Value
            };

            foreach (var header in headers)
            {
                table.AddCell(GenerateHeaderCell(header, alignments[counter]));
                counter++;
            }

            counter = 1;
            if (model.Excices != null)
            {
                foreach (var excise in model.Excices)
                {
                    table.AddCell(GenerateBodyCell(excise.Name
                        , alignments[0], counter == model.Excices.Count));
                    table.AddCell(GenerateBodyCell($"{excise.Value:n2}"
                        , alignments[1], counter == model.Excices.Count));

                    counter++;
                }
            }

            return table;
        }

        #endregion

        /// <summary>
        /// Uses two columns at 5:2. The left cell stacks payment method, SDC time, SDC invoice
        /// number and invoice counter, followed by the optional VAT notice, note, statements and
        /// cancellation reference. The right cell holds the QR image.
        /// </summary>
        private static IElement GenerateFiscalData(InvoiceReportViewModel model, bool displayQr)
        {
            PdfPTable table = new PdfPTable(new float[] { 5, 2 })
            {
                WidthPercentage = 100,
                SpacingBefore = 5
            };

            // Paragraph(1) sets a fixed leading of 1 on the outer container. Each inner paragraph
            // sets its own multiplied leading.
            Paragraph paragraph = new Paragraph(1);
            Paragraph p = new Paragraph();
            p.MultipliedLeading = _textLeading;
            p.Add(new Phrase(Loc.PaymentMethod+": ", _textFontBold));
            p.Add(new Phrase(model.PaymentMethodDisplay, _textFont));
            paragraph.Add(p);

            p = new Paragraph();
            p.MultipliedLeading = _textLeading;
            p.Add(new Phrase(Loc.SDCTime + ": ", _textFontBold));
            // A null SDCTime passes a null string through ?. instead of throwing.
            p.Add(new Phrase(model.SDCTime?.ToString(Loc.DateTimeFormat), _textFont));
            paragraph.Add(p);

            p = new Paragraph();
            p.MultipliedLeading = _textLeading;
            p.Add(new Phrase(Loc.SDCInvoiceNumber + ": ", _textFontBold));
            p.Add(new Phrase(model.FiscalizationCode, _textFont));
            paragraph.Add(p);

            p = new Paragraph();
            p.MultipliedLeading = _textLeading;
            p.Add(new Phrase(Loc.InvoiceCounter + ": ", _textFontBold));
            p.Add(new Phrase(model.InvoiceCounter, _textFont));
            paragraph.Add(p);

            // The VAT-not-included notice appears only outside VAT mode, with 10 points of space
            // after it.
            if (!model.IsInVAT)
            {
                Paragraph y = new Paragraph(Loc.VATNotIncluded, _textFontBold);
                y.MultipliedLeading = _textLeading;
                y.SpacingAfter = 10;

                paragraph.Add(y);
            }

            if (!string.IsNullOrEmpty(model.Note))
            {
                Paragraph note = new Paragraph();
                note.MultipliedLeading = _textLeading;
                note.SpacingAfter = 10;
                // The note passes through PdfHelper.GetNotePlainText before it is printed.
                note.Add(new Phrase(PdfHelper.GetNotePlainText(model.Note), _textFont));

                paragraph.Add(note);
            }
            
            // Each statement gets its own paragraph, and only the last one gets 10 points of space
            // after it to separate the group.
            if (model.Statements.Count > 0)
            {
                for (int i = 0; i < model.Statements.Count; i++)
                {
                    Paragraph statement = new Paragraph();
                    if (i == model.Statements.Count - 1)
                    {
                        statement.SpacingAfter = 10;
                    }
                    statement.MultipliedLeading = _textLeading;

                    statement.Add(new Phrase(model.Statements[i], _textFont));
                    paragraph.Add(statement);
                }
            }

            if (!string.IsNullOrEmpty(model.CancelationLinkAcKey))
            {
                Paragraph cancelNote = new Paragraph();
                cancelNote.MultipliedLeading = _textLeading;
                // string.Format inserts CancelationLinkAcKey into the localized credit-note
                // template.
                cancelNote.Add(new Phrase(string.Format(Loc.CreditCreatedBasedOnDocument, model.CancelationLinkAcKey), _textFont));
                paragraph.Add(cancelNote);
            }

            var cell = new PdfPCell
            {
                Border = 0
            };

            cell.AddElement(paragraph);

            table.AddCell(cell);

            // The right cell is added even without a QR code, so that the two-column row is
            // complete.
            cell = new PdfPCell
            {
                Border = 0
            };

            if (displayQr && !string.IsNullOrEmpty(model.QRCode))
            {
                cell.AddElement(GetQRImage(model.QRCode));
            }

            table.AddCell(cell);

            return table;
        }

        /// <summary>
        /// Produces a bold header cell on light gray with thin top and bottom rules, vertically
        /// centred, at least 16 points high.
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
        /// Builds a composite-mode cell, so the paragraph carries the alignment itself. The bottom
        /// rule is 0.2 only when borderBottom is set, which callers use to close off a table's last
        /// row.
        /// </summary>
        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false)
        {
            PdfPCell cell = new PdfPCell
            {
                Border = 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                PaddingTop = 1,
                PaddingBottom = 3
            };

            cell.BorderWidthBottom = borderBottom ? 0.2f : 0;

            cell.AddElement(new Paragraph(text, _textFont)
            {
                MultipliedLeading = _textLeadingSmall,
                Alignment = horizontalAlignment
            });

            return cell;
        }

        /// <summary>
        /// Builds on GenerateHeaderCell and adds an optional thin right divider between header
        /// columns.
        /// </summary>
        private static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderRight = true)
        {
            var cell = GenerateHeaderCell(text, horizontalAlignment);
            cell.BorderWidthRight = borderRight ? 0.2f : 0;
            return cell;
        }

        /// <summary>
        /// Top alignment keeps short values level with the first line of a tall multi-line name
        /// cell in the same row.
        /// </summary>
        private static PdfPCell GenerateInvoiceBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false)
        {
            var cell = GenerateBodyCell(text, horizontalAlignment, borderBottom);
            cell.PaddingTop = 5;
            cell.PaddingTop = 3;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            return cell;
        }

        /// <summary>
        /// Produces bold text with no borders unless border is set, which draws top and bottom
        /// rules and doubles the padding from 3 to 6. backgroundShade adds LIGHT_SHADE and left
        /// padding.
        /// </summary>
        private static PdfPCell GenerateTotalsTableCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool border = false, bool backgroundShade = false)
        {
            var cell = new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = 0,
                BorderWidthBottom = border ? 0.2f : 0,
                BorderWidthTop = border ? 0.2f : 0,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = horizontalAlignment,
                PaddingTop = border ? 6 : 3,
                PaddingBottom = border ? 6 : 3,
            };

            if (backgroundShade)
            {
                cell.BackgroundColor = LIGHT_SHADE;
                cell.PaddingLeft = 5;
            }

            return cell;
        }

        /// <summary>
        /// An empty input yields a blank 16x16 bitmap encoded by ImageConverter, so callers always
        /// get an image.
        /// </summary>
        private static Image GetLogoImage(string base64)
        {
            if (string.IsNullOrEmpty(base64))
            {
                ImageConverter converter = new ImageConverter();
                var emptyImage = new System.Drawing.Bitmap(16, 16);
                byte[] data = (byte[])converter.ConvertTo(emptyImage, typeof(byte[]));
                return Image.GetInstance(data);
            }

            // The logo arrives as base64 bytes and is tagged at 300 DPI.
            var img = Image.GetInstance(Convert.FromBase64String(base64));
            img.SetDpi(300, 300);

            int maxWidth = 300;
            int maxHeight = 120;

            // Logos smaller than 300x120 in both dimensions are fitted into a box 15 smaller than
            // their own size. ScaleToFit keeps the aspect ratio, so 200x100 fits into 185x85, the
            // ratios are 0.925 and 0.85, and the result is 170x85. Larger logos fit into 285x105,
            // so 600x200 becomes 285x95.
            if (img.Width < maxWidth && img.Height < maxHeight)
            {
                img.ScaleToFit(img.Width - 15, img.Height - 15);
                return img;
            }

            img.ScaleToFit(maxWidth - 15, maxHeight - 15);
            return img;
        }

        /// <summary>
        /// ZXing renders a 100x100-pixel QR code with no margin. ImageHelper converts it to PNG
        /// bytes, and the image is scaled to 85x85 points and right-aligned in its cell.
        /// </summary>
        private static Image GetQRImage(string qrCode)
        {
            if (string.IsNullOrEmpty(qrCode))
            {
                return null;
            }

            BarcodeWriter qrcodeWriter = new BarcodeWriter();
            qrcodeWriter.Options = new QrCodeEncodingOptions()
            {
                Width = 100,
                Height = 100,
                Margin = 0,
                PureBarcode = true
            };

            qrcodeWriter.Format = BarcodeFormat.QR_CODE;

            // Wraps the writer's output in a new Bitmap before converting it to bytes.
            Bitmap bitmap = new Bitmap(qrcodeWriter.Write(qrCode));
            Image img = Image.GetInstance(ImageHelper.ToBytes(bitmap, ImageFormat.Png));
            img.ScaleToFit(85, 85);
            img.Alignment = Element.ALIGN_RIGHT;

            return img;
        }
    }
}
