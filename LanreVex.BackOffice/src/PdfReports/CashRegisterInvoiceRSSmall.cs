/*
 * Renders a cash-register invoice as a narrow receipt-style PDF and returns its bytes. Generate
 * picks a page width, margins and font sizes from the paper size and stores the fonts in
 * per-thread static fields. It then stacks blocks built by the private Generate* methods into the
 * single cell of a one-column table. Those builders read the shared fonts and leading values and
 * use a few cell factories at the end of the class, so they only work after Generate has set the
 * fonts on the same thread. The 80 mm layout adds a logo/address header and a fiscal block with a
 * QR code that the 58 mm layout leaves out.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using LanreVex_Data.Localizations;
using Convert = System.Convert;
using Font = iTextSharp.text.Font;
using Image = iTextSharp.text.Image;
using Rectangle = iTextSharp.text.Rectangle;

namespace LanreVex.BackOffice.PdfReports
{
  
    /// <summary>
    /// Stateless apart from the thread-static fonts; every member is static, and Generate is the
    /// only entry point.
    /// </summary>
    public class CashRegisterInvoiceRSSmall
    {
        #region Font section
        /// <summary>
        /// Set by Generate on each call and read by every builder below, so a builder called on a
        /// thread where Generate has not run would get a null font.
        /// </summary>
        [System.ThreadStatic] private static iTextSharp.text.Font _textFont;
        [System.ThreadStatic] private static iTextSharp.text.Font _textFontBold;
        [System.ThreadStatic] private static iTextSharp.text.Font _textFontSmall;

        [System.ThreadStatic] private static iTextSharp.text.Font _textMediumFont;
        [System.ThreadStatic] private static iTextSharp.text.Font _textMediumFontBold;

        [System.ThreadStatic] private static iTextSharp.text.Font _largeFont;
        [System.ThreadStatic] private static iTextSharp.text.Font _largeFontBold;
        #endregion

        #region Colors
        /// <summary>
        /// Background of the label cells in the totals table, applied only when
        /// GenerateTotalsTableCell is asked for shading.
        /// </summary>
        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        #endregion

        /// <summary>
        /// Leading multiplier for free-text paragraphs in the header and fiscal blocks; body cells
        /// use the tighter 1.0 value below.
        /// </summary>
        private static float _textLeading = 1.3f;
        private static float _textLeadingSmall = 1.0f;
        
        /// <summary>
        /// Builds the whole receipt in memory and returns the PDF bytes, or null when there is no
        /// model; paperSize selects the 80 mm layout only for the exact string "printer_80".
        /// </summary>
        public static byte[] Generate(InvoiceReportViewModel model, string paperSize, bool isVATObligee)
        {
            if (model == null)
                return null;

            // All layout values start at zero and are always overwritten by the switch, because
            // its default branch catches every paper size.
            using (var stream = new MemoryStream())
            {
                var docWidth = 0;
                var largeFontSize = 0f;
                var textFontSize = 0f;
                var mediumFontSize = 0f;
                var qrColWidth = 0;
                var textColWidth = 0;
                var margin = 0;

                // The 80 mm case widens the page and enlarges the fonts and margins; qrColWidth
                // and textColWidth are later used as the logo's maximum width and height.
                switch (paperSize)
                {
                    case "printer_80":
                        docWidth = 72;
                        largeFontSize = 13f;
                        textFontSize = 7.5f;
                        mediumFontSize = 8.7f;
                        qrColWidth = 170;
                        textColWidth = 100;
                        margin = 18;
                        break;
                    // Any unknown or null paperSize falls through to the 58 mm settings.
                    case "printer_58":
                    default:
                        docWidth = 57;
                        largeFontSize = 11.3f;
                        textFontSize = 6.9f;
                        mediumFontSize = 8.3f;
                        qrColWidth = 130;
                        textColWidth = 90;
                        margin = 13;
                        break;
                }

                // Page size is converted from millimetres to points (mm / 25.4 * 72), so 72 mm is
                // about 204 pt wide, 57 mm about 162 pt, and the fixed 230 mm height about 652 pt.
                Document document = new Document(new Rectangle(Utilities.MillimetersToPoints(docWidth), Utilities.MillimetersToPoints(230)));
                // Left and right margins follow the paper size, top is 2 pt and bottom is zero, so
                // content runs to the page foot.
                document.SetMargins(margin, margin, 2, 0);
      
                PdfWriter writer = PdfWriter.GetInstance(document, stream);

                writer.PageEvent = new InvoiceWiterEvents(null, false);

                #region Fonts
                _textFont = FontHelper.GetUnicodeFont(textFontSize);
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f);
                _textFontBold = FontHelper.GetUnicodeFont(textFontSize, 1);

                _textMediumFont = FontHelper.GetUnicodeFont(mediumFontSize);
                _textMediumFontBold = FontHelper.GetUnicodeFont(mediumFontSize, 1);

                // Fonts live in per-thread static fields, so each call resets them for its paper
                // size before any table is built; concurrent calls on other threads keep their own
                // sizes.
                _largeFont = FontHelper.GetUnicodeFont(largeFontSize);
                _largeFontBold = FontHelper.GetUnicodeFont(largeFontSize, 1);
                #endregion

                // Keeps the MemoryStream open when the document is closed, so ToArray can still
                // read it afterwards.
                writer.CloseStream = false;
                document.Open();
                
                // Every block is added to the single cell of this full-width one-column table, so
                // the blocks stack vertically in the order they are added below.
                PdfPTable page = new PdfPTable(1)
                {
                    WidthPercentage = 100
                };

                PdfPCell cell = new PdfPCell
                {
                    Border = 0
                };

                // The logo and fiscalisation address header is only drawn on 80 mm paper.
                if (paperSize == "printer_80")
                {
                    cell.AddElement(GenerateInvoiceTopInfo(model, qrColWidth, textColWidth));   
                }
                
                cell.AddElement(GenerateInvoiceNumber(model));
                cell.AddElement(GenerateInvoiceTable(model));
                cell.AddElement(GenerateTotalsTable(model));
                // The tax rate and tax data tables are only added for a VAT model with a nonzero
                // total tax; the totals table shows its VAT row whenever IsInVAT is set, even when
                // the tax is zero.
                if (model.IsInVAT && model.TotalTax != 0)
                {
                    cell.AddElement(GenerateTaxRatesTable(model));
                }

                cell.AddElement(GeneratePaymentMethodsTable(model));

                // The discount table lists only items whose Rabate is nonzero.
                if (model.TotalDiscount != 0)
                {
                    cell.AddElement(GenerateDiscountTable(model.Items.Where(x => x.Rabate != 0).ToList()));
                }

                if (model.IsInVAT && model.TotalTax != 0)
                {
                    cell.AddElement(GenerateTaxDataTable(model));
                }

                // The clause is printed when the caller says the seller is not a VAT obligee,
                // independently of model.IsInVAT.
                if (!isVATObligee)
                {
                    cell.AddElement(new Paragraph(new Chunk(Localizer.Loc.NonbindingClause, _textFont)
                    {
                    })
                    {
                        SpacingAfter = 5
                    });
                }
                // The fiscal block, with its QR code, note and statements, is only drawn on 80 mm
                // paper.
                if (paperSize == "printer_80")
                {
                    cell.AddElement(GenerateFiscalData(model, true));
                }
               

                page.AddCell(cell);
            
                document.Add(page);
                document.Close();
                // The document must be closed first so that all content is flushed into the stream
                // before it is copied out.
                var bytes = stream.ToArray();
                
                stream.Position = 0;
                stream.Dispose();

                writer.Close();
                
                return bytes;
            }
        }

        #region Private methods
        
        /// <summary>
        /// Builds the 80 mm header: a centred logo followed by four left-aligned text rows for the
        /// print text, fiscalisation location, address and district.
        /// </summary>
        private static IElement GenerateInvoiceTopInfo(InvoiceReportViewModel model, int logoWidth, int logoHeight)
        {
            PdfPTable topInfoTable = new PdfPTable(1) { WidthPercentage = 100 };

            // The logo is bounded by the two size arguments; Generate passes 170 and 100 for them.
            topInfoTable.AddCell(new PdfPCell(GetLogoImage(model.CompanyLogo, logoWidth, logoHeight))
            {
                HorizontalAlignment = Element.ALIGN_CENTER,
                Border = 0,
                PaddingBottom = 10
            });

            PdfPCell topInfoCell1 = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
            };

            Paragraph topText = new Paragraph();
            topText.Add(new Paragraph(model.CompanyPrtTextA, _textFont)
            {
                MultipliedLeading = _textLeading,
                SpacingAfter = 5
            });

            topInfoCell1.AddElement(topText);

            topInfoTable.AddCell(topInfoCell1);

            PdfPCell topInfoCell2 =  new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
            };

            Paragraph fisLoc = new Paragraph();
            fisLoc.Add(new Paragraph(model.FiscalisationLocation, _textFont)
            {
                MultipliedLeading = _textLeading,
                SpacingAfter = 0,
            });

            topInfoCell2.AddElement(fisLoc);

            topInfoTable.AddCell(topInfoCell2);

            
            PdfPCell topInfoCell3 = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
            };

            Paragraph fisAdd = new Paragraph();
            fisAdd.Add(new Paragraph(model.FiscalisationAddress, _textFont)
            {
                MultipliedLeading = _textLeading,
                SpacingAfter = 0,
            });

            topInfoCell3.AddElement(fisAdd);

            topInfoTable.AddCell(topInfoCell3);

            PdfPCell topInfoCell4 = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
            };

            Paragraph fisDis = new Paragraph();
            fisDis.Add(new Paragraph(model.FiscalisationDistrict, _textFont)
            {
                MultipliedLeading = _textLeading,
                SpacingAfter = 0,
            });

            topInfoCell4.AddElement(fisDis);

            topInfoTable.AddCell(topInfoCell4);

            return topInfoTable;
        }

        /// <summary>
        /// Builds the heading "Invoice &lt;AcKeyDisplay&gt;" in large fonts, an empty spacer row, a
        /// row with a 4-point top border width, and then a two-column label/value table of invoice
        /// details.
        /// </summary>
        private static IElement GenerateInvoiceNumber(InvoiceReportViewModel model)
        {
            // The label is bold and the number regular, both in the large font chosen for the
            // paper size.
            Chunk labelChunk = new Chunk(Localizer.Loc.Invoice + " ", _largeFontBold);
            Chunk valueChunk = new Chunk(model.AcKeyDisplay, _largeFont);

            PdfPTable table = new PdfPTable(1)
            {
                WidthPercentage = 100
            };

            Phrase phrase = new Paragraph();
            phrase.Add(labelChunk);
            phrase.Add(valueChunk);

            PdfPCell invoiceNumberCell = new PdfPCell(phrase)
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                PaddingTop = 20,
                PaddingBottom = 4,
            };

            table.AddCell(invoiceNumberCell);

            PdfPCell emptyCell1 = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
            };

            table.AddCell(emptyCell1);

            table.AddCell(new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthTop = 4
            });

            PdfPCell tableCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                PaddingTop = 10
            };

            // Relative widths 4:6 give the labels 40% and the values 60% of the width.
            PdfPTable table2 = new PdfPTable(new float[] { 4, 6 })
            {
                WidthPercentage = 100
            };

            table2.AddCell(GenerateBodyCell(Localizer.Loc.Date, Element.ALIGN_LEFT, false, _textFontBold));
            // A null Date yields a null string and an empty value cell; the format comes from the
            // localizer.
            table2.AddCell(GenerateBodyCell(model.Date?.ToString(Localizer.Loc.DateTimeFormat), Element.ALIGN_LEFT));
            
            table2.AddCell(GenerateBodyCell(Localizer.Loc.Town, Element.ALIGN_LEFT, false, _textFontBold));
            table2.AddCell(GenerateBodyCell(model.CompanyTown, Element.ALIGN_LEFT));
            
            table2.AddCell(GenerateBodyCell(Localizer.Loc.InvoiceIssuer, Element.ALIGN_LEFT, false, _textFontBold));
            // No alignment is passed, so the default left alignment and regular text font apply.
            table2.AddCell(GenerateBodyCell(model.CompanyOperator));
            
            table2.AddCell(GenerateBodyCell(Localizer.Loc.CostCarrierBuyer, Element.ALIGN_LEFT, false, _textFontBold));
            table2.AddCell(GenerateBodyCell(model.BuyerCostCenterId, Element.ALIGN_LEFT));
            
            table2.AddCell(GenerateBodyCell(Localizer.Loc.InvoiceType, Element.ALIGN_LEFT, false, _textFontBold));
            table2.AddCell(GenerateBodyCell(InvoiceHelper.GetInvoiceDocumentTypeLoc(model.InvoiceDocumentType), Element.ALIGN_LEFT));

            tableCell.AddElement(table2);

            table.AddCell(tableCell);

            return table;
        }

        /// <summary>
        /// Builds the item list: for each item a full-width name row, then a row with quantity,
        /// unit, price and line total.
        /// </summary>
        private static IElement GenerateInvoiceTable(InvoiceReportViewModel model)
        {
            // Relative widths sum to 9.8, so quantity gets about 24%, unit 16%, price 29% and
            // value 31% of the width.
            PdfPTable table = new PdfPTable(new float[] { 2.4f, 1.6f, 2.8f, 3f });
            table.WidthPercentage = 100;
            table.SpacingBefore = 5;

            int[] alignments = { Element.ALIGN_RIGHT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };

            int index = 0;
            List<string> invoiceHeaders = new List<string>()
            {
                Localizer.Loc.Quantity, Localizer.Loc.MeasUnit, Localizer.Loc.Price, Localizer.Loc.Value,
            };

            foreach (string value in invoiceHeaders)
            {
                // Every header but the last gets a right border, which separates the columns.
                table.AddCell(GenerateInvoiceHeaderCell(value, alignments[index], index != invoiceHeaders.Count - 1));
                index++;
            }

            // The counter starts at 1 so that index == Count is true only for the last item, whose
            // value cells get a bottom border closing the table.
            index = 1;
            foreach (InvoiceItemDataViewModel item in model.Items)
            {
                // The name cell spans all four columns and has no border, so the name sits on its
                // own line above its figures.
                var itemNameCell = GenerateInvoiceBodyCell(item.Name, Element.ALIGN_LEFT, false, _textFontSmall);
                itemNameCell.Colspan = 4;
                itemNameCell.Border = 0;
                table.AddCell(itemNameCell);

                // n2 formats with two decimals and group separators of the current culture, e.g.
                // 1234.5 becomes "1,234.50" in en-US.
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", item.Quantity), Element.ALIGN_RIGHT, index == model.Items.Count, _textFontSmall));
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", item.Unit), Element.ALIGN_LEFT, index == model.Items.Count, _textFontSmall));
                // Price and line total include VAT when the model is in VAT and exclude it
                // otherwise.
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", model.IsInVAT ? item.PriceWithVAT : item.Price), Element.ALIGN_RIGHT, index == model.Items.Count, _textFontSmall));
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", model.IsInVAT ? item.TotalPriceWithVAT : item.TotalPrice), Element.ALIGN_RIGHT, index == model.Items.Count, _textFontSmall));
                index++;
            }
            return table;
        }

        /// <summary>
        /// Builds the label/amount totals block; when MoveGetOutSumResponse is present its figures
        /// replace the model's own totals.
        /// </summary>
        private static IElement GenerateTotalsTable(InvoiceReportViewModel model)
        {
            PdfPTable totalsTable = new PdfPTable(2)
            {
                WidthPercentage = 100,
                SpacingBefore = 0.8f
            };

            totalsTable.AddCell(GenerateTotalsTableCell(Localizer.Loc.Total, Element.ALIGN_LEFT, false, true));
            // With a response, the first total excludes the part that is only for article 76a;
            // e.g. ForPay 1200 and ForPay76aOnly 200 show 1000 here, 200 on the next row and 1200
            // as the amount to pay.
            totalsTable.AddCell(GenerateTotalsTableCell(string.Format("{0:n2}", model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.ForPay - model.MoveGetOutSumResponse.ForPay76aOnly : model.TotalAmount), Element.ALIGN_RIGHT));
            
            // The article 76a row is shown for any non-negative ForPay76aOnly, including zero, and
            // hidden when it is negative.
            if (model.MoveGetOutSumResponse != null && model.MoveGetOutSumResponse.ForPay76aOnly >= 0)
            {
                totalsTable.AddCell(GenerateTotalsTableCell(Localizer.Loc.BasisODO, Element.ALIGN_LEFT, false, true));
                totalsTable.AddCell(GenerateTotalsTableCell(string.Format("{0:n2}", model.MoveGetOutSumResponse.ForPay76aOnly), Element.ALIGN_RIGHT));
            }

            if (model.TotalDiscount != 0)
            {
                totalsTable.AddCell(GenerateTotalsTableCell(Localizer.Loc.Discount, Element.ALIGN_LEFT, false, true));
                // The row appears based on model.TotalDiscount, but its amount comes from the
                // response when one is present.
                totalsTable.AddCell(GenerateTotalsTableCell(string.Format("{0:n2}", model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.Discount : model.TotalDiscount), Element.ALIGN_RIGHT));
            }

            if (model.IsInVAT)
            {
                totalsTable.AddCell(GenerateTotalsTableCell(Localizer.Loc.VAT, Element.ALIGN_LEFT, false, true));
                // Without a response, VAT is the sum of TaxAmount over all tax entries.
                totalsTable.AddCell(GenerateTotalsTableCell(string.Format("{0:n2}", model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.Tax : model.Taxes.Sum(x => x.TaxAmount)), Element.ALIGN_RIGHT));
            }

            // The label switches to the article 76a wording under the same condition as the row
            // above and is followed by the currency.
            totalsTable.AddCell(GenerateTotalsTableCell($"{(model.MoveGetOutSumResponse != null && model.MoveGetOutSumResponse.ForPay76aOnly >= 0 ? Localizer.Loc.ForPayArticle76aReport : Localizer.Loc.ToPay)} {model.Currency}", Element.ALIGN_LEFT, true, true));
            // Without a response, the amount to pay includes tax only for a VAT model.
            totalsTable.AddCell(GenerateTotalsTableCell(string.Format("{0:n2}", model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.ForPay : model.IsInVAT ? model.TotalAmountWithTax : model.TotalAmount), Element.ALIGN_RIGHT, true, false));
            
            return totalsTable;
        }

        /// <summary>
        /// Lists each tax rate with its base amount and tax, one row per entry in model.Taxes.
        /// </summary>
        private static IElement GenerateTaxRatesTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 4, 3, 3 })
            {
                WidthPercentage = 100,
                SpacingBefore = 0
            }; 

            int[] alignments = { Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };

            var y = 0;

            List<string> headerValues = new List<string>()
            {
                Localizer.Loc.Tax.ToUpperInvariant(), Localizer.Loc.BaseAmountShort, Localizer.Loc.VAT
            };

            foreach (var h in headerValues)
            {
                table.AddCell(GenerateInvoiceHeaderCell(h, alignments[y]));
                y++;
            }

            var l = 1;

            foreach (var item in model.Taxes)
            {
                // The last tax row gets a bottom border, found by comparing the 1-based counter
                // with the count; rates print as, for example, "20.00%".
                table.AddCell(GenerateBodyCell($"{string.Format("{0:n2}", item.TaxValue)}%", alignments[0], l == model.Taxes.Count, _textFontSmall));
                table.AddCell(GenerateBodyCell($"{string.Format("{0:n2}", item.BaseAmount)}", alignments[1], l == model.Taxes.Count, _textFontSmall));
                table.AddCell(GenerateBodyCell($"{string.Format("{0:n2}", item.TaxAmount)}", alignments[2], l == model.Taxes.Count, _textFontSmall));
                l++;
            }
            return table;
        }

        /// <summary>
        /// Lists each payment method and its amount under a shaded header row.
        /// </summary>
        private static IElement GeneratePaymentMethodsTable(InvoiceReportViewModel model)
        {
            PdfPTable paymentTable = new PdfPTable(2)
            {
                WidthPercentage = 100,
                SpacingBefore = 0
            }; 

            int[] alignments = { Element.ALIGN_LEFT, Element.ALIGN_RIGHT };

            paymentTable.AddCell(GenerateHeaderCell(Localizer.Loc.PaymentMethod, alignments[0]));
            paymentTable.AddCell(GenerateHeaderCell(Localizer.Loc.Value, alignments[1]));

           
            // The counter is 1-based so only the last payment row gets the bottom border; with no
            // payment methods only the header is drawn.
            var l = 1;

            foreach (var item in model.PaymentMethods)
            {
                paymentTable.AddCell(GenerateBodyCell(item.Name, alignments[0], l == model.PaymentMethods.Count, _textFontSmall));
                paymentTable.AddCell(GenerateBodyCell($"{string.Format("{0:n2}", item.Amount)}", alignments[1], l == model.PaymentMethods.Count, _textFontSmall));

                l++;
            }

            return paymentTable;
        }

        /// <summary>
        /// Lists each tax with its fiscal code, name, rate and amount, and closes with a total VAT
        /// row.
        /// </summary>
        private static IElement GenerateTaxDataTable(InvoiceReportViewModel model)
        {
            // Relative widths sum to 9.6, leaving the right-aligned amount column the widest at
            // about 37%.
            PdfPTable taxInfoTable = new PdfPTable(new float[] { 1.2f, 2.8f, 2, 3.6f })
            {
                WidthPercentage = 100,
                SpacingBefore = 0
            };

            int[] alignments = { Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT };

            int index = 0;
            List<string> taxInfoHeaders = new List<string>()
            {
                Localizer.Loc.TypeShort, Localizer.Loc.Title, "%", Localizer.Loc.VATValue,
            };

            foreach (string value in taxInfoHeaders)
            {
                taxInfoTable.AddCell(GenerateInvoiceHeaderCell(value, alignments[index]));
                index++;
            }

            index = 1;
            foreach (var item in model.Taxes)
            {
                taxInfoTable.AddCell(GenerateBodyCell(item.FiscalCode, alignments[0], index == model.Taxes.Count, _textFontSmall));
                taxInfoTable.AddCell(GenerateBodyCell(item.TaxName, alignments[1], index == model.Taxes.Count, _textFontSmall));
                taxInfoTable.AddCell(GenerateBodyCell($"{string.Format("{0:n2}", item.TaxValue)}%", alignments[2], index == model.Taxes.Count, _textFontSmall));
                taxInfoTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", item.TaxAmount), alignments[3], index == model.Taxes.Count, _textFontSmall));
                index++;
            }

            // The total row is a separate two-column table nested in a cell spanning all four
            // columns, so its label and amount split the width evenly instead of following the
            // four-column grid.
            var perTaxTable = new PdfPTable(2)
            {
                WidthPercentage = 100,
                SpacingBefore = 0
            };

            // alignments[1] is left and alignments[3] is right, so the label sits left and the sum
            // right.
            perTaxTable.AddCell(GenerateBodyCell(Localizer.Loc.TotalVAT, alignments[1], false, _textMediumFontBold));
            // Sums TaxAmount over the taxes, falling back to 0 when Taxes is null.
            perTaxTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", model.Taxes?.Sum(s => s.TaxAmount) ?? 0), alignments[3], false, _textMediumFontBold));

            var perTaxCell = new PdfPCell()
            {
                Border = 0,
                Colspan = 4
            };
            perTaxCell.AddElement(perTaxTable);
            taxInfoTable.AddCell(perTaxCell);


            return taxInfoTable;
        }

        /// <summary>
        /// Builds the closing fiscal block: device time, fiscal invoice number and counter, an
        /// optional note, any statements, an optional QR code and a centred bottom text.
        /// </summary>
        private static IElement GenerateFiscalData(InvoiceReportViewModel model, bool displayQr)
        {
            PdfPTable fisDataTable = new PdfPTable(1)
            {
                WidthPercentage = 100
            };

            // All label lines are collected in this paragraph and placed together in one cell.
            Paragraph phrase = new Paragraph(1);

            Paragraph labelPhrase = new Paragraph
            {
                MultipliedLeading = _textLeading,

            };

            labelPhrase.Add(new Phrase(Localizer.Loc.SDCTime + ": ", _textFontBold));
            // A null SDCTime prints an empty value after its label.
            labelPhrase.Add(new Phrase(model.SDCTime?.ToString(Localizer.Loc.DateTimeFormat), _textFont));
            phrase.Add(labelPhrase);

            labelPhrase = new Paragraph
            {
                MultipliedLeading = _textLeading
            };

            labelPhrase.Add(new Phrase(Localizer.Loc.SDCInvoiceNumber + ": ", _textFontBold));
            labelPhrase.Add(new Phrase(model.FiscalizationCode, _textFont));
            phrase.Add(labelPhrase);

            labelPhrase = new Paragraph()
            {
                MultipliedLeading = _textLeading
            };

            labelPhrase.Add(new Phrase(Localizer.Loc.InvoiceCounter + ": ", _textFontBold));
            labelPhrase.Add(new Phrase(model.InvoiceCounter, _textFont));
            phrase.Add(labelPhrase);

            // The note is only added when it has text, and it passes through PdfHelper to get
            // plain text.
            if (!string.IsNullOrEmpty(model.Note))
            {
                Paragraph notePara = new Paragraph()
                {
                    MultipliedLeading = _textLeading,
                    SpacingAfter = 10
                };
                notePara.Add(new Phrase(PdfHelper.GetNotePlainText(model.Note), _textFont));

                phrase.Add(notePara);
            }

            if (model.Statements.Count > 0)
            {

                for (var i = 0; i < model.Statements.Count; i++)
                {
                    var stmntLbl = new Paragraph();

                    // Only the last statement gets space after it, separating the statements from
                    // the QR code.
                    if (i == (model.Statements.Count - 1))
                    {
                        stmntLbl.SpacingAfter = 10;
                    }
                    stmntLbl.MultipliedLeading = _textLeading;
                    stmntLbl.Add(new Phrase(model.Statements[i], _textFont));

                    phrase.Add(stmntLbl);
                }

            }

            PdfPCell labelCell = new PdfPCell()
            {
                Border = 0
            };

            labelCell.AddElement(phrase);

            fisDataTable.AddCell(labelCell);
            // The QR cell is always added, so with displayQr false it still leaves a 10-point
            // padded gap.
            PdfPCell qrCell = new PdfPCell()
            {
                Border = 0,
                PaddingTop = 10
            };

            if (displayQr)
            {
                qrCell.AddElement(GetQRImage(model.QRCode));
            }

            fisDataTable.AddCell(qrCell);
            
            // The bottom text uses the small font and is centred both as a paragraph and as a
            // cell.
            fisDataTable.AddCell(new PdfPCell(new Paragraph(model.CompanyPrtTextB, _textFontSmall)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_CENTER,
            })
            {
                Border = 0,
                PaddingTop = 10,
                HorizontalAlignment = Element.ALIGN_CENTER,
            });

            return fisDataTable;
          
        }
        
        /// <summary>
        /// Builds a two-column table of discounted item names with their discount percentage;
        /// Generate passes only items with a nonzero Rabate.
        /// </summary>
        private static IElement GenerateDiscountTable(List<InvoiceItemDataViewModel> items)
        {
            // Relative widths 6.5:3 give the name about 68% and the discount about 32% of the
            // width.
            PdfPTable table = new PdfPTable(new float[] { 6.5f, 3 });
            table.WidthPercentage = 100;
            table.SpacingBefore = 5;

            int[] alignments = { Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };

            int index = 0;
            List<string> invoiceHeaders = new List<string>()
            {
                Localizer.Loc.DiscountSpecification, Localizer.Loc.Discount
            };

            foreach (string value in invoiceHeaders)
            {
                // Only the first header gets a right border, which separates the two columns.
                table.AddCell(GenerateInvoiceHeaderCell(value, alignments[index], index != invoiceHeaders.Count - 1));
                index++;
            }

            index = 1;
            foreach (var i in items)
            {
                table.AddCell(GenerateInvoiceBodyCell(i.Name, alignments[0], index == items.Count, _textFontSmall));
                // Rabate is printed as stored, followed by a percent sign, without n2 formatting.
                table.AddCell(GenerateInvoiceBodyCell($"{i.Rabate}%", alignments[1], index == items.Count, _textFontSmall));

                index++;
            }
            return table;
        }
        
        /// <summary>
        /// Shaded bold header cell with thin top and bottom rules and a minimum height of 16 pt;
        /// the other header factory builds on it.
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
        /// Plain borderless body cell; borderBottom draws a thin rule to close a table, and a null
        /// font falls back to the regular text font.
        /// </summary>
        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            PdfPCell cell = new PdfPCell()
            {
                Border = 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                PaddingTop = 1,
                PaddingBottom = 3
            };

            cell.BorderWidthBottom = borderBottom ? 0.2f : 0;

            // The text goes in as an element, so the paragraph's own alignment is also set to keep
            // it aligned within the cell.
            cell.AddElement(new Paragraph(text, font == null ? _textFont : font)
            {
                MultipliedLeading = _textLeadingSmall,
                Alignment = horizontalAlignment
            });

            return cell;
        }

        /// <summary>
        /// Header cell with an optional thin right border used as a column separator.
        /// </summary>
        private static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderRight = true)
        {
            var headerCell = GenerateHeaderCell(text, horizontalAlignment);
            headerCell.BorderWidthRight = borderRight ? 0.2f : 0;

            return headerCell;
        }

        /// <summary>
        /// Body cell variant for the item and discount tables, top-aligned so that wrapped texts in
        /// a row start on the same line.
        /// </summary>
        private static PdfPCell GenerateInvoiceBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            PdfPCell cell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);
            cell.PaddingTop = 5;
            cell.PaddingTop = 3;
            cell.VerticalAlignment = Element.ALIGN_TOP;
        
            return cell;
        }

        /// <summary>
        /// Totals cell: label cells pass backgroundShade to get the bold text font on the light
        /// shade, and border adds top and bottom rules with more padding.
        /// </summary>
        private static PdfPCell GenerateTotalsTableCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool border = false, bool backgroundShade = false)
        {
            // Font choice: shaded takes the bold text font, otherwise border takes the medium bold
            // font and anything else the medium regular font, so the final amount to pay is medium
            // bold.
            PdfPCell cell = new PdfPCell(new Paragraph(text, backgroundShade ? _textFontBold : border ? _textMediumFontBold : _textMediumFont))
            {
                Border = 0,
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
            }
            return cell;
        }

        /// <summary>
        /// Loads the base64 logo and fits it within the given bounds, keeping its aspect ratio.
        /// </summary>
        private static Image GetLogoImage(string base64, int maxWidth, int maxHeight)
        {
            // Without a logo, a blank 16x16 bitmap is returned so the header cell still gets an
            // image.
            if (string.IsNullOrEmpty(base64))
            {
                var blankBitmap = new Bitmap(16, 16);
                var converter = new ImageConverter();

                return Image.GetInstance((byte[])converter.ConvertTo(blankBitmap, typeof(byte[])));
            }

            Image image = Image.GetInstance(Convert.FromBase64String(base64));
            image.SetDpi(300, 300);

            // An image already smaller than both bounds is only shrunk by 15 on each side; e.g.
            // 100x80 with bounds 170x100 is fitted to 85x65.
            if ((image.Width < maxWidth) && (image.Height < maxHeight))
            {
                image.ScaleToFit(image.Width - 15, image.Height - 15);

                return image;
            }

            // Larger images are fitted to the bounds less 15, e.g. 155x85 for the 80 mm bounds.
            image.ScaleToFit(maxWidth - 15, maxHeight - 15);

            return image;
        }

        /// <summary>
        /// Encodes the text as a QR code image, or returns null when there is no text.
        /// </summary>
        private static Image GetQRImage(string qrCode)
        {
            if (string.IsNullOrEmpty(qrCode))
            {
                return null;
            }

            // A 100x100 pixel QR code with no quiet-zone margin; PureBarcode leaves out any
            // human-readable text.
            var barcodeWriter = new ZXing.BarcodeWriter
            {
                Options = new ZXing.QrCode.QrCodeEncodingOptions
                {
                    Width = 100,
                    Height = 100,
                    Margin = 0,
                    PureBarcode = true
                },
                Format = ZXing.BarcodeFormat.QR_CODE
            };

            var bitmap = barcodeWriter.Write(qrCode);
            var img = Image.GetInstance(ImageHelper.ToBytes(new Bitmap(bitmap), ImageFormat.Png));
            // Fitted to 30 mm (about 85 pt) on each side; since the code is square it fills both
            // sides.
            img.ScaleToFit(Utilities.MillimetersToPoints(30), Utilities.MillimetersToPoints(30));
            img.Alignment = Element.ALIGN_CENTER;

            return img;
        }
        #endregion

    }
}
