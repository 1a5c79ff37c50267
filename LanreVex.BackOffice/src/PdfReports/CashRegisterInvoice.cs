/*
 * Builds a cash-register invoice as a PDF in memory and returns its bytes, using iTextSharp for
 * layout and ZXing for an optional QR image. Generate opens one Document over a MemoryStream and
 * adds sections top to bottom in a fixed order. Several sections appear only when the model, the
 * CurrentUser localization code or the installment list calls for them. Each section is built by a
 * private method that returns a table or paragraph, and the table sections make their cells
 * through the shared helpers in the Cells region. Those helpers read the static fonts, which
 * Generate assigns before the document opens, so calling a section method before any Generate call
 * would find the fonts still null.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.WebApi.Contracts;
using LanreVex_Data.Localizations;
using SELTATIX.Contracts.Enums;
using ZXing;
using ZXing.QrCode;
using Font = iTextSharp.text.Font;

namespace LanreVex.BackOffice.PdfReports
{
    /// <summary>
    /// Holds only static members and no instance state. The font fields are shared across calls and
    /// are reassigned by every Generate call with a non-null model.
    /// </summary>
    public class CashRegisterInvoice
    {
        /// <summary>
        /// Fonts read by every section and cell helper. Generate sets them at 7.7, 6.5 and 16 point
        /// sizes, and the bold variants pass 1 as a second argument.
        /// </summary>
        private static Font _textFont;
        private static Font _textFontBold;
        private static Font _textFontSmall;
        private static Font _largeFont;
        private static Font _largeFontBold;
        /// <summary>
        /// Light gray used as the background of shaded label cells in GenerateTotalsTableCell.
        /// </summary>
        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        /// <summary>
        /// Multiplied leading: 1.3 for free-text blocks, and 1 (the next field) for the tighter
        /// lines inside table cells.
        /// </summary>
        private static float _textLeading = 1.3f;
        private static float _textLeadingSmall = 1f;
    
        /// <summary>
        /// Returns the finished PDF bytes, or null when model is null. isVATObligee controls only
        /// the nonbinding clause, and isPreview decides whether the page event handler gets a
        /// preview label. moveInstallments adds the installments table when it has at least one
        /// entry. The order of the Add calls below is the order in which content appears on the
        /// page.
        /// </summary>
        public static byte[] Generate(InvoiceReportViewModel model, bool isVATObligee, bool isPreview, List<PaMoveInstPay> moveInstallments)
        {
            if (model == null)
            {
                return null;
            }

            // All content is written to this in-memory stream, and its bytes become the return
            // value.
            using (MemoryStream memory = new MemoryStream())
            {
                Document doc = new Document();
                // Margins in iTextSharp order left, right, top, bottom: 55 points on the left, 28
                // on the right, and 22 at top and bottom.
                doc.SetMargins(55, 28, 22, 22);

                PdfWriter writer = PdfWriter.GetInstance(doc, memory);
                // The page event object gets the upper-cased localized Preview text only in
                // preview mode and null otherwise, plus true as its second argument.
                writer.PageEvent = new InvoiceWiterEvents(
                    isPreview ? Localizer.Loc.Preview.ToUpper() : null,
                    true);

                // Fonts are assigned before any section is built, because every section and cell
                // helper reads these static fields.
                _textFont = FontHelper.GetUnicodeFont(7.7f);
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f);
                _textFontBold = FontHelper.GetUnicodeFont(7.7f, 1);

                _largeFont = FontHelper.GetUnicodeFont(16);
                _largeFontBold = FontHelper.GetUnicodeFont(16, 1);

                // Keeps the MemoryStream open when the document closes, so its contents can still
                // be copied out below.
                writer.CloseStream = false;

                // The document must be open before Add is called, and each Add appends to the page
                // flow in call order.
                doc.Open();

                // Top table with logo and company print info
                doc.Add(GenerateInvoiceTopInfo(model));

                // Partner and invoice data
                doc.Add(GeneratePartnerData(model));
                doc.Add(GenerateInvoiceNumber(model));

                // Fiscal sales book
                if (!string.IsNullOrEmpty(model.FiscSalesBookDocNo) && !CurrentUser.Localization.Equals(Localization.Code.HR))
                {
                    doc.Add(new Paragraph(new Chunk(Localizer.Loc.FiscalSalesBook.ToUpper(), _textFontBold))
                    {
                        SpacingBefore = 5
                    });

                    doc.Add(GenerateFiscSalesBookTable(model));
                }

                // Articles
                doc.Add(GenerateInvoiceTable(model));

                // Totals
                doc.Add(GenerateTotalsTable(model));
                
                // Installments
                if (moveInstallments != null && moveInstallments.Any())
                {
                    // Placed after the totals and before the taxes; skipped for a null or empty
                    // list.
                    doc.Add(GenerateInstallmentsTable(model, moveInstallments));
                }

                // Taxes
                if (model.IsInVAT && model.TotalTax != decimal.Zero)
                {
                    // The tax breakdown appears only for VAT-inclusive invoices whose total tax is
                    // non-zero, so a VAT invoice whose lines carry no tax has no tax table.
                    doc.Add(GenerateTaxRatesTable(model));
                }

                // Excises
                if (model.TotalExcise > decimal.Zero)
                {
                    // The excise table appears only for a positive TotalExcise, while the totals
                    // table shows an HR excise row for any non-zero value.
                    doc.Add(GenerateExciseTable(model));
                }

                // Advance payments
                if (model.MoveAdvancePayment != null)
                {
                    // The table is added only when at least one advance payment entry has Type
                    // "A". GenerateAdvancePaymentTable applies the same filter to its rows.
                    if (model.MoveAdvancePayment.Any(x => x.Type == "A"))
                    {
                        doc.Add(GenerateAdvancePaymentTable(model));
                    }
                }

                // Payment methods
                doc.Add(GeneratePaymentMethodsTable(model));

                // Nonbinding clause
                if (!isVATObligee)
                {
                    // The clause is printed only when isVATObligee is false, with 5 points of
                    // space after it.
                    doc.Add(new Paragraph(new Chunk(Localizer.Loc.NonbindingClause, _textFont))
                    {
                        SpacingAfter = 5
                    });
                }

                // Fiscal data adn statements
                doc.Add(GenerateFiscalData(model, true));

                // Signature
                if (CurrentUser.Localization.Equals(Localization.Code.LV))
                {
                    // Signature lines are added only for the LV localization and always come last.
                    doc.Add(GenerateSignature());
                }

                // Closing the document writes the remaining PDF content to the stream, so the
                // bytes must be copied only after this call.
                doc.Close();

                // ToArray copies the whole buffer regardless of Position, so the result holds the
                // complete file.
                byte[] result = memory.ToArray();

                // Close memory stream
                memory.Position = 0;
                memory.Dispose();

                // Close PdfWriter
                writer.Close();

                // The returned array is separate from the stream, so it stays valid after the
                // stream is disposed.
                return result;
            }
        }

        /// <summary>
        /// Two equal borderless columns: the logo on the left and the company print texts,
        /// right-aligned, on the right. GetLogoImage falls back to a blank 16 by 16 bitmap when
        /// CompanyLogo is empty, so the left cell always gets an image.
        /// </summary>
        private static IElement GenerateInvoiceTopInfo(InvoiceReportViewModel model)
        {
            // 2 column table
            PdfPTable mainTable = new PdfPTable(2)
            {
                WidthPercentage = 100
            };

            // Logo image
            PdfPCell leftCell = new PdfPCell(GetLogoImage(model.CompanyLogo))
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_TOP,
                Border = 0
            };

            mainTable.AddCell(leftCell);

            // Right cell with texts
            PdfPCell rightCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_RIGHT,
                Border = 0
            };

            // Wrapping both texts in one paragraph lets the cell stack them. CompanyPrtTextA uses
            // the normal font with 5 points after it, and CompanyPrtTextB uses the small font.
            Paragraph paragraph = new Paragraph();

            paragraph.Add(new Paragraph(model.CompanyPrtTextA, _textFont)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_RIGHT,
                SpacingAfter = 5
            });

            paragraph.Add(new Paragraph(model.CompanyPrtTextB, _textFontSmall)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_RIGHT
            });

            rightCell.AddElement(paragraph);

            mainTable.AddCell(rightCell);
            
            return mainTable;
        }

        /// <summary>
        /// Builds a two-column table of four cells, that is, two rows. Row one holds the buyer
        /// label and an empty cell, both with a thin bottom rule. Row two holds the buyer data and
        /// the invoice data. When Receiver is null, the buyer data cell is skipped, the invoice
        /// data moves to the left column, and an empty cell at the end fills the right column, so
        /// each row still has two cells.
        /// </summary>
        private static IElement GeneratePartnerData(InvoiceReportViewModel model)
        {
            // 2 column table
            PdfPTable mainTable = new PdfPTable(2)
            {
                WidthPercentage = 100
            };

            // Buyer label
            PdfPCell buyerLabelCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 0.01f,
                PaddingTop = 15
            };

            // With no receiver, the label cell holds a single space instead of the Buyer text.
            buyerLabelCell.AddElement(new Paragraph(model.Receiver != null ? Localizer.Loc.Buyer : " ", _textFontBold));

            mainTable.AddCell(buyerLabelCell);

            // Buyer label empty cell
            PdfPCell buyerLabelEmptyCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 0.01f
            };

            mainTable.AddCell(buyerLabelEmptyCell);

            // Partner data cell
            PdfPCell buyerDataCell;

            if (model.Receiver != null)
            {
                buyerDataCell = new PdfPCell()
                {
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    Border = 0
                };

                buyerDataCell.AddElement(new Paragraph(model.ReceiverInfo, _textFont)
                {
                    MultipliedLeading = _textLeading
                });

                mainTable.AddCell(buyerDataCell);
            }

            // Invoice data cell
            PdfPCell invoiceDataCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };

            Paragraph paragraph = new Paragraph()
            {
                MultipliedLeading = _textLeading
            };
            paragraph.Add(new Chunk(Localizer.Loc.InvoiceDate + " ", _textFontBold));
            // Picks the date. When FiscSalesBookDocNo is set or FiscalDate is null, InvoiceDate is
            // printed with DateFormat, or an empty string if it is null too. Otherwise FiscalDate
            // is printed with DateTimeFormatFull. For example, a FiscalDate with no sales book
            // number prints the fiscal date with its time, while the same invoice with a sales
            // book number prints the plain invoice date.
            paragraph.Add(new Chunk(
                (!string.IsNullOrEmpty(model.FiscSalesBookDocNo) || model.FiscalDate == null)
                ? (model.InvoiceDate == null ? "" : ((DateTime)model.InvoiceDate).ToString(Localizer.Loc.DateFormat))
                : ((DateTime)model.FiscalDate).ToString(Localizer.Loc.DateTimeFormatFull), _textFont));

            invoiceDataCell.AddElement(paragraph);

            // LV always prints the location line, filled from Issuer.PostName, or left empty when
            // Issuer is null. Other localizations print it only when InvoiceLocation has text.
            if (CurrentUser.Localization.Equals(Localization.Code.LV))
            {
                // Invoicing location (LV)
                var paragraphLoc = new Paragraph()
                {
                    MultipliedLeading = _textLeading
                };
                paragraphLoc.Add(new Chunk(Localizer.Loc.InvoiceLocation + " ", _textFontBold));
                paragraphLoc.Add(new Chunk(model.Issuer == null ? string.Empty : model.Issuer.PostName, _textFont));

                invoiceDataCell.AddElement(paragraphLoc);
            }
            else
            {
                if (!string.IsNullOrEmpty(model.InvoiceLocation))
                {
                    var paragraphLoc = new Paragraph()
                    {
                        MultipliedLeading = _textLeading
                    };
                    paragraphLoc.Add(new Chunk(Localizer.Loc.InvoiceLocation + " ", _textFontBold));
                    paragraphLoc.Add(new Chunk(model.InvoiceLocation, _textFont));

                    invoiceDataCell.AddElement(paragraphLoc);
                }
            }

            var paragraphIssuer = new Paragraph()
            {
                MultipliedLeading = _textLeading
            };
            paragraphIssuer.Add(new Chunk(Localizer.Loc.InvoiceIssuer + " ", _textFontBold));
            // The issuer value is ClerkName for LV and CompanyOperator for every other
            // localization.
            paragraphIssuer.Add(new Chunk(CurrentUser.Localization.Equals(Localization.Code.LV) ? model.ClerkName :
                                                                                                  model.CompanyOperator, _textFont));

            invoiceDataCell.AddElement(paragraphIssuer);

            mainTable.AddCell(invoiceDataCell);

            // Empty cell
            if (model.Receiver == null)
            {
                // Fills the second column of the last row when the buyer data cell was not added.
                mainTable.AddCell(new PdfPCell() { Border = 0 });
            }

            return mainTable;
        }

        /// <summary>
        /// Three-column table with widths 10:5:5, so the first column takes half the width. Row one
        /// holds the large invoice number, an empty cell and the smaller secondary number, all with
        /// a 1-point bottom rule. LV swaps the two numbers: AcKeyDisplay becomes the large number
        /// and InvoiceNumber appears under the FiscalNumber label. Other localizations show
        /// InvoiceNumber large and AcKeyDisplay under InvoiceInternalNumber.
        /// </summary>
        private static IElement GenerateInvoiceNumber(InvoiceReportViewModel model)
        {
            Chunk invoiceText = new Chunk(Localizer.Loc.Invoice + " ", _largeFontBold);
            Chunk invoiceNo = new Chunk(!CurrentUser.Localization.Equals(Localization.Code.LV) ? model.InvoiceNumber :
                model.AcKeyDisplay, _largeFont);

            PdfPTable numberTable = new PdfPTable(new float[] { 10, 5, 5 })
            {
                WidthPercentage = 100
            };

            Phrase phrase = new Paragraph();
            phrase.Add(invoiceText);
            phrase.Add(invoiceNo);
            PdfPCell numberCell = new PdfPCell(phrase)
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 1,
                PaddingTop = 20,
                PaddingBottom = 8
            };

            numberTable.AddCell(numberCell);

            // Invoice number empty cell
            PdfPCell invoiceLabelEmptyCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 1
            };

            numberTable.AddCell(invoiceLabelEmptyCell);

            var paragraphInternalNo = new Paragraph();
            paragraphInternalNo.Add(new Chunk((!CurrentUser.Localization.Equals(Localization.Code.LV)) ? Localizer.Loc.InvoiceInternalNumber :
                                                                                                      Localizer.Loc.FiscalNumber + " ", _textFontBold));
            paragraphInternalNo.Add(new Chunk((!CurrentUser.Localization.Equals(Localization.Code.LV)) ? model.AcKeyDisplay :
                                                                                                    model.InvoiceNumber, _textFont));

            // Bottom-aligned, so the smaller text sits on the same rule as the large number in the
            // first column.
            PdfPCell internalNoCell = new PdfPCell(paragraphInternalNo)
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_BOTTOM,
                Border = 0,
                BorderWidthBottom = 1,
                PaddingBottom = 5
            };

            numberTable.AddCell(internalNoCell);

            // The second row starts here, and its first two cells are blank.
            numberTable.AddCell(new PdfPCell() {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthTop = 6
            });

            // Empty cell
            numberTable.AddCell(new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            });

            // The copy number cell, the third cell of the second row, is added only for SI when
            // CopyNumber is greater than zero.
            if (model.CopyNumber > 0 && CurrentUser.Localization.Equals(Localization.Code.SI))
            {
                var paragraphCopy = new Paragraph();
                paragraphCopy.Add(new Chunk(Localizer.Loc.InvoiceCopyNumber + " ", _textFontBold));
                paragraphCopy.Add(new Chunk(model.CopyNumber.ToString(), _textFont));
                numberTable.AddCell(new PdfPCell(paragraphCopy)
                {
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    Border = 0
                });
            }

            return numberTable;
        }

        /// <summary>
        /// One borderless cell stacking three label and value lines built by
        /// PdfHelper.GetParagraph, taken from the model's sales book set, serial and document
        /// numbers.
        /// </summary>
        private static IElement GenerateFiscSalesBookTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(1)
            {
                WidthPercentage = 100
            };

            PdfPCell cell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };

            cell.AddElement(PdfHelper.GetParagraph(Localizer.Loc.FiscalSalesBookSetNumber, model.FiscSalesBookSetNo, _textLeading, _textFontBold, _textFont));
            cell.AddElement(PdfHelper.GetParagraph(Localizer.Loc.FiscalSalesBookSerialNumber, model.FiscSalesBookSerNo, _textLeading, _textFontBold, _textFont));
            cell.AddElement(PdfHelper.GetParagraph(Localizer.Loc.FiscalSalesBookDocumentNumber, model.FiscSalesBookDocNo, _textLeading, _textFontBold, _textFont));

            table.AddCell(cell);
            return table;
        }

        /// <summary>
        /// Item table with eight columns when IsInVAT and seven without; the extra column is VAT
        /// percent, placed before the value column. The alignments array has eight entries, indexed
        /// by position in both layouts. Headers use indexes 0 to 6 or 0 to 7, and body cells use
        /// fixed indexes that skip 6 in the seven-column case, so the value column is right-aligned
        /// either way.
        /// </summary>
        private static IElement GenerateInvoiceTable(InvoiceReportViewModel model)
        {
            PdfPTable table = model.IsInVAT ? new PdfPTable(new float[] { 2.9f, 5.5f, 1.7f, 1.3f, 2f, 1.7f, 1.7f, 2.5f }) :
                                              new PdfPTable(new float[] { 2.9f, 5.5f, 1.7f, 1.3f, 2f, 1.7f, 2.5f });

            table.WidthPercentage = 100;
            table.SpacingBefore = 20;

            // Alignments of columns
            int[] alignments = new int[] { Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT,
                                           Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT,
                                           Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };

            int count = 0;

            // Headers
            List<string> headers = new List<string>()
            {
                Localizer.Loc.Ident,
                Localizer.Loc.Title,
                Localizer.Loc.Quantity,
                Localizer.Loc.MeasUnit,
                Localizer.Loc.Price,
                Localizer.Loc.RebatePercent
            };

            if (model.IsInVAT)
            {
                headers.Add(Localizer.Loc.VATPercent);
            }

            // The last header follows the same IsInVAT switch as each row's price and total cells.
            // Those cells use PriceWithVAT and TotalPriceWithVAT in VAT mode, and Price and
            // TotalPrice otherwise.
            headers.Add(model.IsInVAT ? Localizer.Loc.Value : Localizer.Loc.ValueWithoutTax);

            // Every header cell except the last gets a right rule as a column separator, because
            // count != headers.Count - 1 is false only for the final header.
            foreach (var header in headers)
            {
                table.AddCell(GenerateInvoiceHeaderCell(header, alignments[count], count != headers.Count - 1));
                count++;
            }

            // Items
            count = 1;
            // The row counter starts at 1, so count == Items.Count is true only on the last item,
            // and only that row gets a bottom rule. With three items, only the third row is
            // underlined.
            foreach (var item in model.Items)
            {
                table.AddCell(GenerateInvoiceBodyCell(item.Ident.ToString(), alignments[0], count == model.Items.Count));

                // The name cell stacks the item name, then the note, description and serial
                // numbers in the small font, each only when present. The cell is created with
                // empty text, and this paragraph is added after it.
                Paragraph nameParagraph = new Paragraph()
                {
                    MultipliedLeading = _textLeadingSmall
                };

                nameParagraph.Add(new Paragraph(item.Name, _textFont)
                {
                    MultipliedLeading = _textLeadingSmall
                });

                if (!string.IsNullOrEmpty(item.Note))
                {
                    nameParagraph.Add(new Paragraph(item.Note, _textFontSmall)
                    {
                        MultipliedLeading = _textLeadingSmall,
                        SpacingBefore = 0
                    });
                }

                if (!string.IsNullOrEmpty(item.Description))
                {
                    nameParagraph.Add(new Paragraph(item.Description, _textFontSmall)
                    {
                        MultipliedLeading = _textLeadingSmall,
                        SpacingBefore = 0
                    });
                }

                if (item.SerialNumbers != null && item.SerialNumbers.Count() > 0)
                {
                    // Each serial number is shown with its quantity in two-decimal current-culture
                    // format, joined by commas, for example "A1 (2.00), B7 (1.00)".
                    var sn = String.Join(", ",
                        item.SerialNumbers.Select((MoveItemSerialNumber o) => { return o.SerialNo + " (" + o.Qty.ToString("n2") + ")"; }));
                    nameParagraph.Add(new Paragraph(Localizer.Loc.SerialNumber + ": " + sn, _textFontSmall)
                    {
                        MultipliedLeading = _textLeadingSmall,
                        SpacingBefore = 0
                    });
                }

                PdfPCell nameCell = GenerateInvoiceBodyCell("", alignments[1], count == model.Items.Count);
                nameCell.AddElement(nameParagraph);

                // Name
                table.AddCell(nameCell);

                // Qty
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", item.Quantity), alignments[2], count == model.Items.Count));

                // Unit of measure
                table.AddCell(GenerateInvoiceBodyCell(item.Unit, alignments[3], count == model.Items.Count));

                // Unit price
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", (model.IsInVAT) ? item.PriceWithVAT : item.Price),
                    alignments[4], count == model.Items.Count));

                // Rebate
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", item.Rabate), alignments[5], count == model.Items.Count));

                // VAT %
                if (model.IsInVAT)
                {
                    // The VAT percent cell appears only in the eight-column layout, which keeps
                    // the number of cells per row equal to the number of columns.
                    table.AddCell(
                        GenerateInvoiceBodyCell(string.Format("{0:n2}", item.VAT), alignments[6], count == model.Items.Count));
                }

                // Total value
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", (model.IsInVAT) ? item.TotalPriceWithVAT : item.TotalPrice),
                    alignments[7], count == model.Items.Count));
               
                count++;
            }

            return table;
        }

        /// <summary>
        /// Totals block in a three-column table (10:3:3). Each summary row is an empty spacer, a
        /// shaded bold label and a value, so the values line up at the right edge. The rows are:
        /// total; discount when non-zero; VAT when IsInVAT; excise for HR with a non-zero
        /// TotalExcise. The To Pay row is a nested table in a cell spanning the two right columns.
        /// For HR dual-currency invoices it is followed by a full-width rate note.
        /// </summary>
        private static IElement GenerateTotalsTable(InvoiceReportViewModel model)
        {
            PdfPTable mainTable = new PdfPTable(new float[] { 10, 3, 3 })
            {
                WidthPercentage = 100,
                SpacingBefore = 0.8f
            };
            
            // Add table cells
            mainTable.AddCell(
                GenerateTotalsTableCell(string.Empty));
            mainTable.AddCell(
                GenerateTotalsTableCell(Localizer.Loc.Total,
                    0,
                    false,
                    true));
            // Alignment is passed as Element.ALIGN_RIGHT here and as the literal 2 in the later
            // value cells, which is the same constant. Label cells pass 0, which is ALIGN_LEFT.
            mainTable.AddCell(
                GenerateTotalsTableCell(string.Format("{0:n2}", model.TotalAmount),
                    Element.ALIGN_RIGHT));

            if (model.TotalDiscount != decimal.Zero)
            {
                mainTable.AddCell(GenerateTotalsTableCell(string.Empty));
                mainTable.AddCell(
                    GenerateTotalsTableCell(Localizer.Loc.Discount,
                        0,
                        false,
                        true)); 
                mainTable.AddCell(
                    GenerateTotalsTableCell(string.Format("{0:n2}", model.TotalDiscount), 2));
            }

            if (model.IsInVAT)
            {
                // VAT row
                mainTable.AddCell(GenerateTotalsTableCell(string.Empty));
                mainTable.AddCell(
                    GenerateTotalsTableCell(Localizer.Loc.VAT,
                        0,
                        false,
                        true));
                // VAT is shown as the sum of TaxAmount over Taxes, and an empty Taxes list gives
                // 0.00.
                mainTable.AddCell(
                    GenerateTotalsTableCell(string.Format("{0:n2}", model.Taxes.Sum(x => x.TaxAmount)), 2));
            }

            if (CurrentUser.Localization.Equals(Localization.Code.HR) && model.TotalExcise != decimal.Zero)
            {
                mainTable.AddCell(GenerateTotalsTableCell(string.Empty));
                mainTable.AddCell(
                    GenerateTotalsTableCell(Localizer.Loc.Excise,
                        0,
                        false,
                        true));
                mainTable.AddCell(
                    GenerateTotalsTableCell(string.Format("{0:n2}", model.TotalExcise), 2));
            }

            // Amount used for the currency conversion: ForPay from MoveGetOutSumResponse when it
            // exists, otherwise the gross or net total. The To Pay value printed below reads
            // TotalAmountWithTax or TotalAmount directly, not this variable.
            decimal forPay = model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.ForPay : 
                (model.IsInVAT) ? model.TotalAmountWithTax : model.TotalAmount;

            // Totals
            PdfPTable totalPayTable = new PdfPTable(new float[] { 2.5f, 2.5f, 5 })
            {
                WidthPercentage = 100,
                SpacingBefore = 0
            };

            // The nested table's widths 2.5:2.5:5 hold the label, currency code and amount. With
            // border true and borderBottom false, these cells get a 0.2 top rule, no bottom rule,
            // 6 points of top padding and 3 of bottom padding. The label and currency cells are
            // shaded; the amount cell is not.
            totalPayTable.AddCell(
                GenerateTotalsTableCell(Localizer.Loc.ToPay ?? "",
                    Element.ALIGN_LEFT,
                    true,
                    true,
                    false));
            totalPayTable.AddCell(
                GenerateTotalsTableCell(model.Currency,
                    Element.ALIGN_LEFT,
                    true,
                    true,
                    false));
            totalPayTable.AddCell(
                GenerateTotalsTableCell(string.Format("{0:n2}", (model.IsInVAT) ?
                    model.TotalAmountWithTax : model.TotalAmount),
                    Element.ALIGN_RIGHT,
                    true,
                    false,
                    false));

            // Amount to pay in HRK when in Croatia
            if(model.DoubleSignCurr && CurrentUser.Localization.Equals(Localization.Code.HR)) {
                totalPayTable.AddCell(GenerateTotalsTableCell(
                    string.Empty,
                    0,
                    false,
                    true,
                    true));

                totalPayTable.AddCell(GenerateTotalsTableCell(
                    "HRK",
                    0,
                    false,
                    true,
                    true));

                // Divides forPay by CurrencyChangePrintCalcRate, so with ForPay 100 and a rate of
                // 0.5 the row shows 200.00. A zero rate throws DivideByZeroException, since this
                // is decimal division.
                totalPayTable.AddCell(GenerateTotalsTableCell(
                    string.Format("{0:n2}", forPay / model.CurrencyChangePrintCalcRate),
                    Element.ALIGN_RIGHT,
                    false,
                    false,
                    true,
                    _textFontBold));  
            }

            // The nested table sits in a borderless, unpadded cell spanning the second and third
            // columns, with a 0.2 bottom width under the whole To Pay block. The empty cell added
            // just before it fills the first column.
            PdfPCell contentCell = new PdfPCell()
            {
                Border = 0,
                BorderWidth = 0,
                Padding = 0,
                Colspan = 2,
                BorderWidthBottom = 0.2f
            };

            contentCell.AddElement(totalPayTable);

            mainTable.AddCell(GenerateTotalsTableCell(string.Empty));

            mainTable.AddCell(contentCell);

            if (model.DoubleSignCurr && CurrentUser.Localization.Equals(Localization.Code.HR))
            {
                // The note shows the reciprocal of the rate with five decimals, so a rate of 0.5
                // prints 2.00000. It spans all three columns, right-aligned in the small font.
                PdfPCell eurRateInfoCell = GenerateTotalsTableCell(
                    string.Format(Localizer.Loc.ConvertedUsingFixedConversionRateEURToHRK, string.Format("{0:n5}", (1 / (model.CurrencyChangePrintCalcRate)))),
                    Element.ALIGN_RIGHT,
                    false,
                    false,
                    false,
                    _textFontSmall);
                eurRateInfoCell.Colspan = 3;
                eurRateInfoCell.Border = 0;
                mainTable.AddCell(eurRateInfoCell);
            }
            return mainTable;
        }

        /// <summary>
        /// Tax rate table (10:3:3:4): a header row, then one row per Taxes entry with name, base,
        /// tax, and base plus tax. Only the last row gets a bottom rule.
        /// </summary>
        private static IElement GenerateTaxRatesTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 10, 3, 3, 4 })
            {
                WidthPercentage = 100,
                SpacingBefore = 5
            };

            int[] alignments = new int[] { Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };

            int count = 0;

            // Headers
            List<string> headers = new List<string>() {
                Localizer.Loc.TaxRates.ToUpperInvariant(),
                Localizer.Loc.BaseAmountShort,
                Localizer.Loc.VAT,
                Localizer.Loc.Value
            };

            foreach (var header in headers)
            {
                table.AddCell(GenerateHeaderCell(header, alignments[count]));
                count++;
            }

            // Items
            count = 1;
            foreach (var tax in model.Taxes)
            {
                // Falls back to the rate as a percent when TaxName is empty; for example, TaxValue
                // 22 prints "22.00%".
                table.AddCell(GenerateBodyCell(string.IsNullOrEmpty(tax.TaxName) ? string.Format("{0:n2}", tax.TaxValue) + "%" : tax.TaxName,
                    alignments[0], count == model.Taxes.Count));
                
                table.AddCell(GenerateBodyCell(string.Format("{0:n2}", tax.BaseAmount),
                    alignments[1], count == model.Taxes.Count));

                table.AddCell(GenerateBodyCell(string.Format("{0:n2}", tax.TaxAmount),
                    alignments[2], count == model.Taxes.Count));

                // The value column is BaseAmount + TaxAmount, so a base of 100.00 with tax of
                // 22.00 shows 122.00.
                table.AddCell(GenerateBodyCell(string.Format("{0:n2}", tax.BaseAmount + tax.TaxAmount),
                    alignments[3], count == model.Taxes.Count));

                count++;
            }

            return table;
        }

        /// <summary>
        /// Excise table (8:2) with a name and value per entry, the last row underlined. When
        /// Excices is null, only the header row is produced.
        /// </summary>
        private static IElement GenerateExciseTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 8, 2 })
            {
                WidthPercentage = 100
            };

            int[] alignments = new int[] { Element.ALIGN_LEFT, Element.ALIGN_RIGHT };

            int count = 0;

            // Headers
            List<string> headers = new List<string>() {
                Localizer.Loc.Excises,
                Localizer.Loc.Value
            };

            foreach (var header in headers)
            {
                table.AddCell(GenerateHeaderCell(header, alignments[count]));
                count++;
            }

            // Items
            count = 1;
            if (model.Excices != null)
            {
                foreach (var ex in model.Excices)
                {
                    table.AddCell(GenerateBodyCell(ex.Name, alignments[0], count == model.Excices.Count));

                    table.AddCell(GenerateBodyCell(string.Format("{0:n2}", ex.Value),
                        alignments[1], count == model.Excices.Count));

                    count++;
                }
            }

            return table;
        }

        /// <summary>
        /// Advance payment table (5.5:1.5:1.5:1.5). Rows come only from entries with Type "A", and
        /// their amounts add up to prePaidSum, which the Left To Pay row subtracts from the amount
        /// due. A row between them states the invoice VAT, the advance VAT and their difference.
        /// </summary>
        private static IElement GenerateAdvancePaymentTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 5.5f, 1.5f, 1.5f, 1.5f })
            {
                WidthPercentage = 100,
                SpacingBefore = 5
            };

            // Headers
            table.AddCell(GenerateHeaderCell(Localizer.Loc.PrePayment, Element.ALIGN_LEFT));
            table.AddCell(GenerateHeaderCell(Localizer.Loc.BaseAmountShort, Element.ALIGN_CENTER));
            table.AddCell(GenerateHeaderCell(Localizer.Loc.GridTax, Element.ALIGN_CENTER));
            table.AddCell(GenerateHeaderCell(Localizer.Loc.Value, Element.ALIGN_RIGHT));
            
            decimal prePaidSum = 0;

            foreach (var payment in model.MoveAdvancePayment.Where(x => x.Type == "A"))
            {
                // Each row's text is formatted from AdvancePaymentNumDate with the link key and
                // date. A null DateTimeIns passes null, which string.Format renders as an empty
                // string.
                table.AddCell(GenerateBodyCell(string.Format(Localizer.Loc.AdvancePaymentNumDate, payment.AcLinkKey, payment.DateTimeIns?.ToString(Localizer.Loc.DateFormat)), 
                    Element.ALIGN_LEFT, false));
                table.AddCell(GenerateBodyCell(string.Format("{0:n2}", Math.Abs(payment.BaseAmount)), 
                    Element.ALIGN_CENTER, false));
                table.AddCell(GenerateBodyCell(string.Format("{0:n2}", Math.Abs(payment.TaxAmount)), 
                    Element.ALIGN_CENTER, false));
                table.AddCell(GenerateBodyCell(string.Format("{0:n2}", Math.Abs(payment.Amount)), 
                    Element.ALIGN_RIGHT, false));
                // The table cells show absolute values, and this sum uses the absolute Amount as
                // well, so a stored value of -50 lowers Left To Pay by 50.
                prePaidSum += Math.Abs(payment.Amount);
            }

            decimal vatSum = model.Taxes.Sum(s => s.TaxAmount);
            // Unlike the rows above, this sum covers every MoveAdvancePayment entry whatever its
            // Type, and it keeps the sign. With invoice VAT of 50 and advance VAT of 20, the text
            // shows 50.00, 20.00 and 30.00.
            decimal advancePaymentVATSum = model.MoveAdvancePayment.Sum(s => s.TaxAmount);
            table.AddCell(GenerateBodyCell(string.Format(Localizer.Loc.VATCalculationAdvancePayments, string.Format("{0:n2}", vatSum),
                string.Format("{0:n2}", advancePaymentVATSum), string.Format("{0:n2}", vatSum - advancePaymentVATSum)), Element.ALIGN_LEFT, true));
            // Three empty cells complete the four-column row and carry its bottom rule.
            table.AddCell(GenerateBodyCell(string.Empty, Element.ALIGN_RIGHT, true));
            table.AddCell(GenerateBodyCell(string.Empty, Element.ALIGN_RIGHT, true));
            table.AddCell(GenerateBodyCell(string.Empty, Element.ALIGN_RIGHT, true));

            // Same due amount as in GenerateTotalsTable: ForPay when MoveGetOutSumResponse exists,
            // otherwise the gross or net total.
            decimal forPay = model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.ForPay : 
                (model.IsInVAT) ? model.TotalAmountWithTax : model.TotalAmount;

            table.AddCell(GenerateTotalsTableCell(Localizer.Loc.LeftToPay, Element.ALIGN_LEFT, true));
            table.AddCell(GenerateBodyCell(string.Empty, Element.ALIGN_RIGHT, true));
            table.AddCell(GenerateBodyCell(string.Empty, Element.ALIGN_RIGHT, true));
            // Left To Pay is forPay minus prePaidSum, so 300.00 due with 100.00 paid in advance
            // prints 200.00. The result goes negative when the advances exceed the amount due.
            table.AddCell(GenerateTotalsTableCell(
                string.Format("{0:n2}", forPay - prePaidSum), 2, true));

            return table;
        }

        /// <summary>
        /// Installment list at half the page width, aligned left. A header spans its three columns,
        /// followed by one row per installment: date, payment method and amount.
        /// </summary>
        private static IElement GenerateInstallmentsTable(InvoiceReportViewModel model, List<PaMoveInstPay> moveInstallments)
        {
            PdfPTable table = new PdfPTable(new float[] { 1, 3, 1.5f })
            {
                WidthPercentage = 50,
                SpacingBefore = 5,
                SpacingAfter = 5,
                HorizontalAlignment = Element.ALIGN_LEFT
            };

            PdfPCell instCell = GenerateHeaderCell(Localizer.Loc.Installments, Element.ALIGN_LEFT);
            instCell.Colspan = 3;
            table.AddCell(instCell);

            int count = 1;
            foreach (var installment in moveInstallments)
            {
                // Looks up the method name in model.PaymentMethods by AcPayMethod. SingleOrDefault
                // throws InvalidOperationException when two methods share that key, and when none
                // matches, the raw PayMethod value is printed.
                var method = model.PaymentMethods.SingleOrDefault(x => x.AcPayMethod == installment.PayMethod);
                table.AddCell(GenerateBodyCell(installment.Date.ToString(Localizer.Loc.DateFormat), 
                    Element.ALIGN_LEFT, count == moveInstallments.Count));
                table.AddCell(GenerateBodyCell(method != null ? method.Name : installment.PayMethod, 
                    Element.ALIGN_LEFT, count == moveInstallments.Count));
                table.AddCell(GenerateBodyCell(string.Format("{0:n2}", installment.Amount), 
                    Element.ALIGN_LEFT, count == moveInstallments.Count));
                count++;
            }

            return table;
        }

        /// <summary>
        /// Two equal columns listing every payment method with its amount. An empty PaymentMethods
        /// list leaves only the header row.
        /// </summary>
        private static IElement GeneratePaymentMethodsTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(2)
            {
                WidthPercentage = 100
            };

            table.AddCell(GenerateHeaderCell(Localizer.Loc.PaymentMethod, Element.ALIGN_LEFT));
            table.AddCell(GenerateHeaderCell(Localizer.Loc.Value, Element.ALIGN_RIGHT));

            int count = 1;
            foreach (var method in model.PaymentMethods)
            {
                table.AddCell(GenerateBodyCell(method.Name, Element.ALIGN_LEFT, count == model.PaymentMethods.Count));
                // Uses Amount when the method's currency equals the invoice currency, and
                // AmountCurr otherwise.
                table.AddCell(GenerateBodyCell(string.Format("{0:n2}", (method.Currency == model.Currency) ? method.Amount : method.AmountCurr), 
                    Element.ALIGN_RIGHT, count == model.PaymentMethods.Count));
                count++;
            }

            return table;
        }
        
        /// <summary>
        /// Two-column block (5:2). The left cell stacks optional paragraphs in a fixed order:
        /// reference, order number, TRR, protection code, fiscalization code, the VAT-not-included
        /// note, the invoice note, statements and the credit link. Each appears only when its value
        /// is present. The right cell holds the QR image when displayQr is true and QRCode has
        /// text, and Generate always passes true.
        /// </summary>
        private static IElement GenerateFiscalData(InvoiceReportViewModel model, bool displayQr)
        {
            PdfPTable table = new PdfPTable(new float[] { 5, 2 })
            {
                WidthPercentage = 100,
                SpacingBefore = 5
            };
           
            // Paragraph(1) gives the container a leading of 1, and each child paragraph sets its
            // own multiplied leading.
            Paragraph leftPart = new Paragraph(1);

            // Paygate reference ID
            if (model.PaymentMethods.Any(a => a.Code == "T")) 
            {
                var payGateParagraph = new Paragraph()
                {
                    MultipliedLeading = _textLeading
                };

                payGateParagraph.Add(new Phrase(Localizer.Loc.Reference + ": ", _textFontBold));
                payGateParagraph.Add(new Phrase(model.AcKeyDisplay, _textFont));
                
                leftPart.Add(payGateParagraph);
            }

            // Order number
            if (!string.IsNullOrEmpty(model.OrderNumber))
            {
                var orderParagraph = new Paragraph()
                {
                    MultipliedLeading = _textLeading
                };

                orderParagraph.Add(new Phrase(Localizer.Loc.OrderNumber + ": ", _textFontBold));
                orderParagraph.Add(new Phrase(model.OrderNumber, _textFont));

                leftPart.Add(orderParagraph);
            }

            // TRR
            if (!string.IsNullOrEmpty(model.TRRNumber))
            {
                var trrParagraph = new Paragraph()
                {
                    MultipliedLeading = _textLeading
                };

                trrParagraph.Add(new Phrase(Localizer.Loc.TRR + ": ", _textFontBold));
                trrParagraph.Add(new Phrase(model.TRRNumber, _textFont));

                leftPart.Add(trrParagraph);
            }

            // Protection code (Fiscal Number)
            if (!string.IsNullOrEmpty(model.ProtectionCode))
            {
                var protectionCodeParagraph = new Paragraph()
                {
                    MultipliedLeading = _textLeading
                };
                protectionCodeParagraph.Add(new Phrase(Localizer.Loc.ProtectionCodeShort + ": ", _textFontBold));
                protectionCodeParagraph.Add(new Phrase(model.ProtectionCode, _textFont));

                leftPart.Add(protectionCodeParagraph);
            }

            // Fiscalization code (Inst Number)
            if (!string.IsNullOrEmpty(model.FiscalizationCode))
            {
                var fiscalizationCodeParagraph = new Paragraph()
                {
                    MultipliedLeading = _textLeading,
                    SpacingAfter = 10
                };
                fiscalizationCodeParagraph.Add(new Phrase(Localizer.Loc.FiscalizationCodeShort + ": ", _textFontBold));
                fiscalizationCodeParagraph.Add(new Phrase(model.FiscalizationCode, _textFont));

                leftPart.Add(fiscalizationCodeParagraph);
            }

            // VAT not included
            if (!model.IsInVAT)
            {
                Paragraph exVATParagraph = new Paragraph(Localizer.Loc.VATNotIncluded, _textFontBold)
                {
                    MultipliedLeading = _textLeading,
                    SpacingAfter = 10
                };
                leftPart.Add(exVATParagraph);
            }

            // Invoice note
            if (!string.IsNullOrEmpty(model.Note))
            {
                Paragraph notePargraph = new Paragraph()
                {
                    MultipliedLeading = _textLeading,
                    SpacingAfter = 10
                };
                // The note is passed through PdfHelper.GetNotePlainText before printing.
                notePargraph.Add(new Phrase(PdfHelper.GetNotePlainText(model.Note), _textFont));
                leftPart.Add(notePargraph);
            }

            if (model.Statements.Count > 0)
            {
                // Each statement is a separate paragraph, and only the last one gets 10 points
                // after it, so the block is spaced off from what follows just once.
                for (int i = 0; i < model.Statements.Count; i++) 
                {
                    Paragraph statementPargraph = new Paragraph();

                    if (i == (model.Statements.Count - 1))
                    {
                        statementPargraph.SpacingAfter = 10;
                    }

                    statementPargraph.MultipliedLeading = _textLeading;
                    statementPargraph.Add(new Phrase(model.Statements[i], _textFont));
                    leftPart.Add(statementPargraph);
                }
            }

            // A non-empty CancelationLinkAcKey adds a line formatted from
            // CreditCreatedBasedOnDocument with that key. For LV, a non-empty
            // CanceledInvoiceFiscalNumber adds a second line labelled with ProtectionCodeShort.
            if (!string.IsNullOrEmpty(model.CancelationLinkAcKey))
            {
                Paragraph statementPargraph = new Paragraph()
                {
                    MultipliedLeading = _textLeading
                };
                statementPargraph.Add(new Phrase(string.Format(Localizer.Loc.CreditCreatedBasedOnDocument, model.CancelationLinkAcKey), _textFont));
                leftPart.Add(statementPargraph);
                if (!string.IsNullOrEmpty(model.CanceledInvoiceFiscalNumber)
                    && CurrentUser.Localization.Equals(Localization.Code.LV))
                {
                    statementPargraph = new Paragraph()
                    {
                        MultipliedLeading = _textLeading,
                        SpacingAfter = 10
                    };
                    statementPargraph.Add(new Phrase(Localizer.Loc.ProtectionCodeShort + ": ", _textFont));
                    statementPargraph.Add(new Phrase(model.CanceledInvoiceFiscalNumber, _textFont));
                    leftPart.Add(statementPargraph);
                }
            }

            PdfPCell leftCell = new PdfPCell()
            {
                Border = 0
            };
            leftCell.AddElement(leftPart);
            table.AddCell(leftCell);

            PdfPCell rightCell = new PdfPCell()
            {
                Border = 0
            };

            // QR Code
            if (displayQr && !string.IsNullOrEmpty(model.QRCode))
            {
                // GetQRImage returns null only for an empty string, which the condition above
                // already excludes. The right cell is added even when empty, so the row fills both
                // columns.
                rightCell.AddElement(GetQRImage(model.QRCode));
            }
            table.AddCell(rightCell);

            return table;
        }

        /// <summary>
        /// Two-column table (4:2), 30 points below the previous block. Each column holds a label
        /// and, 15 points below it, an underscore line as the place to sign: InvoiceRecieved text
        /// on the left and InvoiceIssued text on the right.
        /// </summary>
        private static IElement GenerateSignature()
        { 
            PdfPTable signTable = new PdfPTable(new float[] { 4, 2 })
            {
                WidthPercentage = 100,
                SpacingBefore = 30
            };

            Paragraph companyPara = new Paragraph(1);
            companyPara.Add(new Paragraph(new Chunk(Localizer.Loc.InvoiceRecieved, _textFont)));
            companyPara.Add(new Paragraph(new Chunk("_______________________________", _textFont))
            {
                SpacingBefore = 15
            });

            PdfPCell companyCell = new PdfPCell()
            {
                Border = 0
            };
            companyCell.AddElement(companyPara);
            signTable.AddCell(companyCell);

            Paragraph buyerPara = new Paragraph(1);
            buyerPara.Add(new Paragraph(new Chunk(Localizer.Loc.InvoiceIssued, _textFont)));
            buyerPara.Add(new Paragraph(new Chunk("_______________________________", _textFont))
            {
                SpacingBefore = 15
            });

            PdfPCell buyerCell = new PdfPCell()
            {
                Border = 0
            };
            buyerCell.AddElement(buyerPara);
            signTable.AddCell(buyerCell);

            return signTable;
        }

        #region Cells

        /// <summary>
        /// Header cell used by every table: bold text on light gray, 0.2 top and bottom rules,
        /// vertically centered, at least 16 points high. The text is passed to the constructor, so
        /// the cell's HorizontalAlignment applies to it.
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
        /// Body cell with its text added through AddElement. In that composite mode, iTextSharp
        /// takes alignment from the added paragraph rather than the cell, so the paragraph's
        /// Alignment is set to the same value. The bottom rule is 0.2 only when borderBottom is
        /// true, which callers pass for the last row.
        /// </summary>
        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false)
        {
            PdfPCell cell = new PdfPCell()
            {
                Border = 0,
                BorderWidthBottom = borderBottom ? 0.2f : 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                PaddingTop = 1,
                PaddingBottom = 3
            };

            cell.AddElement(new Paragraph(text, _textFont)
            {
                MultipliedLeading = _textLeadingSmall,
                Alignment = horizontalAlignment
            });

            return cell;
        }

        /// <summary>
        /// Header cell plus a 0.2 right rule when borderRight is true, used as the column separator
        /// in the item table.
        /// </summary>
        private static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderRight = true)
        {
            PdfPCell cell = GenerateHeaderCell(text, horizontalAlignment);
            cell.BorderWidthRight = borderRight ? 0.2f : 0;
            return cell;
        }

        /// <summary>
        /// Body cell for the item table, top-aligned so that short values stay level with the first
        /// line of a multi-line name cell. Top padding ends up as 3, since the second assignment
        /// replaces the first, and bottom padding stays 3 from GenerateBodyCell.
        /// </summary>
        private static PdfPCell GenerateInvoiceBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false)
        {
            PdfPCell cell = GenerateBodyCell(text, horizontalAlignment, borderBottom);

            cell.PaddingTop = 5;
            cell.PaddingTop = 3;
            cell.VerticalAlignment = Element.ALIGN_TOP;

            return cell;
        }

        /// <summary>
        /// Cell for totals and summary rows, bold unless another font is given. border adds a 0.2
        /// top rule, plus a 0.2 bottom rule when borderBottom is also true, and each ruled side
        /// gets 6 points of padding instead of 3. For example, border true with borderBottom false
        /// gives a top rule, no bottom rule, and padding of 6 at the top and 3 at the bottom.
        /// backgroundShade adds LIGHT_SHADE and 5 points of left padding.
        /// </summary>
        private static PdfPCell GenerateTotalsTableCell(string text, 
            int horizontalAlignment = Element.ALIGN_LEFT, 
            bool border = false, 
            bool backgroundShade = false,
            bool borderBottom = true,
            Font font = null)
        {
            PdfPCell cell = new PdfPCell(new Paragraph(text, font != null ? font : _textFontBold))
            {
                Border = 0,
                BorderWidthBottom = border && borderBottom ? 0.2f : 0,
                BorderWidthTop = border ? 0.2f : 0,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = horizontalAlignment,
                PaddingTop = border ? 6 : 3,
                PaddingBottom = border && borderBottom ? 6 : 3
            };

            if (backgroundShade)
            {
                cell.BackgroundColor = LIGHT_SHADE;
                cell.PaddingLeft = 5;
            }

            return cell;
        }

        /// <summary>
        /// Bounding box in points for the logo, used by GetLogoImage.
        /// </summary>
        private const int WIDTH = 300;
        private const int HEIGHT = 120;

        /// <summary>
        /// Builds the logo from a base64 string. A null or empty string yields a blank 16 by 16
        /// bitmap, so the caller always has an image for its cell. Convert.FromBase64String throws
        /// FormatException on text that is not valid base64.
        /// </summary>
        private static Image GetLogoImage(string base64)
        {
            if (string.IsNullOrEmpty(base64))
            {
                // Create empty image
                return Image.GetInstance((byte[])new System.Drawing.ImageConverter().ConvertTo(new System.Drawing.Bitmap(16, 16), typeof(byte[])));
            }

            Image image = Image.GetInstance(Convert.FromBase64String(base64));
            image.SetDpi(300, 300);

            // Images smaller than 300 by 120 on both sides are fitted into their own size minus 15
            // points, so they shrink slightly but never grow; larger ones are fitted into 285 by
            // 105. ScaleToFit keeps the aspect ratio: a 600 by 200 image scales by 0.475 to 285 by
            // 95, and a 200 by 100 image fitted into 185 by 85 scales by 0.85 to 170 by 85.
            if (image.Width < WIDTH && image.Height < HEIGHT)
            {
                image.ScaleToFit(image.Width - 15, image.Height - 15);
            }
            else
            {
                image.ScaleToFit(WIDTH - 15, HEIGHT - 15);
            }

            return image;
        }

        /// <summary>
        /// Encodes qrCode as a 100 by 100 QR bitmap with no margin using ZXing, converts it to PNG
        /// bytes through ImageHelper.ToBytes, and scales it to fit 85 by 85 points, aligned right
        /// in its cell. Returns null for an empty string.
        /// </summary>
        private static Image GetQRImage(string qrCode)
        {
            if (string.IsNullOrEmpty(qrCode))
            {
                return null;
            }
            // QR encode the code
            BarcodeWriter barcodeWriter = new BarcodeWriter
            {
                Options = new QrCodeEncodingOptions
                {
                    Width = 100,
                    Height = 100,
                    Margin = 0,
                    PureBarcode = true
                },
                Format = BarcodeFormat.QR_CODE
            };
            
            // The bitmap from barcodeWriter.Write is copied into a new Bitmap before it is
            // converted to bytes.
            Image qrCodeImage = Image.GetInstance(ImageHelper.ToBytes(
                new System.Drawing.Bitmap(barcodeWriter.Write(qrCode)), System.Drawing.Imaging.ImageFormat.Png));

            qrCodeImage.ScaleToFit(85, 85);

            qrCodeImage.Alignment = Element.ALIGN_RIGHT;

            return qrCodeImage;
        }

        #endregion
    }
}
