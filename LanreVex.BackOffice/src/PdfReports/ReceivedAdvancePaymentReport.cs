/*
 * Renders an advance-payment document as PDF bytes, built from an InvoiceReportViewModel with
 * iTextSharp. Generate first assigns the shared static fonts, then adds the sections in a fixed
 * order from top to bottom: company header, parties, dates and references, document number, header
 * text, item table, totals, tax rates, optional excises, optional clause, and reference data. Each
 * section helper returns a table or paragraph built only from the model and those static fonts, so
 * the helpers depend on Generate having set the fonts first. Some sections appear only for a given
 * user localization, VAT status or model field. The logo is decoded from base64, and the QR code
 * is drawn with ZXing.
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
using ZXing;
using Image = iTextSharp.text.Image;

namespace LanreVex.BackOffice.PdfReports
{
    /// <summary>
    /// Stateless apart from the static fonts below; every entry goes through the static Generate
    /// method.
    /// </summary>
    public class ReceivedAdvancePaymentReport
    {

        /// <summary>
        /// The fonts are reassigned on every Generate call and then read by every cell and
        /// paragraph helper. Because they are static, all calls share them, and a helper used
        /// before any Generate call would get null fonts.
        /// </summary>
        private static iTextSharp.text.Font _textFont;
        private static iTextSharp.text.Font _textFontBold;
        private static iTextSharp.text.Font _textFontSmall;
        private static iTextSharp.text.Font _largeFont;
        private static iTextSharp.text.Font _largeFontBold;
        /// <summary>
        /// A light grey background for the label cells of the totals table, applied in
        /// GenerateTotalsTableCell when backgroundShade is true.
        /// </summary>
        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        /// <summary>
        /// Line-spacing multipliers for paragraphs: 1.3 for address and reference blocks, and 1 for
        /// compact table cells.
        /// </summary>
        private static float _textLeading = 1.3f;
        private static float _textLeadingSmall = 1f;

        /// <summary>
        /// Returns null for a null model. Otherwise it lays out one PDF in memory and returns its
        /// bytes. isPreview adds an uppercased preview label through the page event. isVATObligee
        /// false adds the nonbinding clause before the reference data.
        /// </summary>
        public static byte[] Generate(InvoiceReportViewModel model, bool isPreview, bool isVATObligee)
        {
            if (model == null)
            {
                return null;
            }

            using (MemoryStream memoryStream = new MemoryStream())
            {
                Document document = new Document();
                // Margins are passed as left, right, top, bottom, so the left margin (55) is about
                // twice the right (28).
                document.SetMargins(55, 28, 22, 22);

                PdfWriter writer = PdfWriter.GetInstance(document, memoryStream);

                // The page event receives the localized, uppercased preview text only when
                // isPreview is true, and null otherwise.
                writer.PageEvent = new InvoiceWiterEvents(isPreview ? LanreVex_Data.Localizations.Localizer.Loc.Preview.ToUpper() : null, true);

                // The fonts must be set before the first section helper runs, because every helper
                // builds its chunks and paragraphs from these fields.
                _textFont = FontHelper.GetUnicodeFont(7.7f);
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f);
                _textFontBold = FontHelper.GetUnicodeFont(7.7f, Font.BOLD);
                _largeFont = FontHelper.GetUnicodeFont(16);
                _largeFontBold = FontHelper.GetUnicodeFont(16, Font.BOLD);

                // Keeps the memory stream open when the document closes, so its contents can still
                // be read after document.Close.
                writer.CloseStream = false;

                // Sections are added in reading order. Changing the order of these Add calls
                // changes the order on the page.
                document.Open();
                document.Add(GenerateInvoiceTopInfo(model));
                document.Add(GenerateReceiverData(model));
                document.Add(GenerateInvoiceData(model));
                document.Add(GenerateInvoiceNumber(model));
                document.Add(GenerateHeaderText(model));
                document.Add(GenerateInvoiceTable(model));
                document.Add(GenerateTotalsTable(model));
                document.Add(GenerateTaxRatesTable(model));
                // The excise table is added only for the BG localization and only when TotalExcise
                // is positive. A zero or negative total skips it, even if Excices has entries.
                if (CurrentUser.Localization == SELTATIX.Contracts.Enums.Localization.Code.BG && model.TotalExcise > 0)
                {
                    document.Add(GenerateExciseTable(model));
                }

                
                if (!isVATObligee)
                {
                    document.Add(new Paragraph(new Chunk(Localizer.Loc.NonbindingClause, _textFont))
                    {
                        SpacingAfter = 5                        
                    });
                }

                // The second argument is true, so the QR code appears whenever the model carries
                // one.
                document.Add(GenerateReferenceData(model, true));
                document.Close();

                // The bytes are copied after document.Close, which writes the end of the PDF into
                // the stream.
                byte[] bytes = memoryStream.ToArray();
                memoryStream.Position = 0;
                memoryStream.Dispose();
                writer.Close();

                return bytes;
            }
        }

        /// <summary>
        /// Produces a full-width two-column row: the logo image on the left and the two company
        /// text blocks on the right.
        /// </summary>
        private static IElement GenerateInvoiceTopInfo(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(2);
            table.WidthPercentage = 100;

            // GetLogoImage always returns an image, a blank 16x16 bitmap when no logo is set, so
            // this cell never receives null.
            PdfPCell logoCell = new PdfPCell(GetLogoImage(model.CompanyLogo))
            {
                HorizontalAlignment = Rectangle.ALIGN_LEFT,
                VerticalAlignment = Rectangle.ALIGN_TOP,
                Border = Rectangle.NO_BORDER
            };

            table.AddCell(logoCell);

            PdfPCell companyInfoCell = new PdfPCell()
            {
                HorizontalAlignment = Rectangle.ALIGN_RIGHT,
                Border = Rectangle.NO_BORDER
            };

            Paragraph companyInfoText = new Paragraph();

            // Text A uses the normal font with 5 points after it. Text B below it uses the smaller
            // font. Both are right-aligned, matching the cell.
            companyInfoText.Add(new Paragraph(model.CompanyPrtTextA, _textFont)
            {
                MultipliedLeading = _textLeading,
                Alignment = Rectangle.ALIGN_RIGHT,
                SpacingAfter = 5,
            });
            companyInfoText.Add(new Paragraph(model.CompanyPrtTextB, _textFontSmall)
            {
                MultipliedLeading = _textLeading,
                Alignment = Rectangle.ALIGN_RIGHT
            });

            companyInfoCell.AddElement(companyInfoText);

            table.AddCell(companyInfoCell);

            return table;
        }

        /// <summary>
        /// Lays out a 2x2 grid. The first row holds the subject label and an empty cell, both
        /// underlined with a hairline. The second row holds the receiver block and the third-party
        /// block.
        /// </summary>
        public static IElement GenerateReceiverData(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(2);
            table.WidthPercentage = 100f;

            PdfPCell clerkCell = new PdfPCell()
            {
                HorizontalAlignment = Rectangle.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                BorderWidthBottom = 0.01f,
                PaddingTop = 15
            };
            clerkCell.AddElement(new Paragraph(Localizer.Loc.AdvancePaymentSubject, _textFontSmall));
            table.AddCell(clerkCell);

            PdfPCell clerkCell2 = new PdfPCell()
            {
                HorizontalAlignment = Rectangle.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                BorderWidthBottom = 0.01f,
                PaddingTop = 15
            };
            // The empty cell completes the first row. iTextSharp does not render a table row that
            // is missing cells.
            table.AddCell(clerkCell2);

            PdfPCell receiverCell = new PdfPCell()
            {
                HorizontalAlignment = Rectangle.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                PaddingRight = 50
            };

            // The gate is model.Receiver, but the printed text is model.ReceiverInfo. When
            // Receiver is null, the cell is still added empty, so the row stays complete.
            if (model.Receiver != null)
            {
                receiverCell.AddElement(new Paragraph(model.ReceiverInfo, _textFont) { MultipliedLeading = _textLeading });
            }

            table.AddCell(receiverCell);

            PdfPCell recivederCell = new PdfPCell()
            {
                HorizontalAlignment = Rectangle.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER
            };
            // The same pattern applies on the right: ThirdPerson decides whether ThirdPartyInfo is
            // printed, and the cell is added either way.
            if (model.ThirdPerson != null)
            {
                recivederCell.AddElement(new Paragraph(model.ThirdPartyInfo, _textFont) { MultipliedLeading = _textLeading });
            }

            table.AddCell(recivederCell);

            return table;
        }

        /// <summary>
        /// Builds three side-by-side columns, each holding a nested two-column title/value table.
        /// On the left are the expected delivery date and the place-and-date line. In the middle
        /// are the two document references. On the right is the clerk.
        /// </summary>
        private static IElement GenerateInvoiceData(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(3);
            table.WidthPercentage = 100;
            table.SpacingBefore = 25;

            PdfPCell firstColCell = new PdfPCell()
            {
                HorizontalAlignment = Rectangle.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER
            };
            PdfPTable firstColTable = new PdfPTable(new float[] { 4, 6 })
            {
                WidthPercentage = 100
            };
            // The null-conditional on Date leaves the value empty when there is no date.
            CreateInvoiceDataTableCell(firstColTable, Localizer.Loc.ExpectedDeliveryDate, model.Date?.ToString(Localizer.Loc.DateFormat));
            // An empty title/value pair adds a blank row, which separates the first and second
            // entries in this column.
            CreateInvoiceDataTableCell(firstColTable, "", "");
            // The prefix defaults to the user's post name followed by a comma. When a fiscal date
            // exists or a location is set, it is replaced by the location, or by nothing if the
            // location is empty. Example: UserPostName "A", FiscalDate set and no location gives
            // "" followed by the VAT date.
            var additionalDataStr = !string.IsNullOrEmpty(model.UserPostName) ? $"{model.UserPostName}, " : string.Empty;
            if (model.FiscalDate.HasValue || !string.IsNullOrEmpty(model.InvoiceLocation))
            {
                additionalDataStr = !string.IsNullOrEmpty(model.InvoiceLocation) ? $"{model.InvoiceLocation}, " : string.Empty;
            }
            // When DateVAT is null, concatenating null leaves only the prefix, for example "Town,
            // ".
            CreateInvoiceDataTableCell(firstColTable, Localizer.Loc.ContractPlaceDate, additionalDataStr + model.DateVAT?.ToString(Localizer.Loc.DateFormat));


            firstColCell.AddElement(firstColTable);
            table.AddCell(firstColCell);


            PdfPCell topCell = new PdfPCell()
            {
                HorizontalAlignment = Rectangle.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER
            };

            PdfPTable orderTable = new PdfPTable(new float[] { 3, 7 })
            {
                WidthPercentage = 100
            };

            // The title falls back to the localized DocumentOne text when OrderText is empty. The
            // value is the formatted order number, with "/" and the issue date appended only when
            // IssueDate has a value.
            CreateInvoiceDataTableCell(orderTable, string.IsNullOrEmpty(model.OrderText) ? Localizer.Loc.DocumentOne : model.OrderText, InvoiceHelper.FormatAcKey(model.OrderNumber) + (model.IssueDate == null ? string.Empty : "/" + model.IssueDate?.ToString(Localizer.Loc.DateFormat)));
            // This follows the same rule with OrderFormText, DeliveryNumber and OrderFormDate,
            // falling back to DocumentTwo.
            CreateInvoiceDataTableCell(orderTable, string.IsNullOrEmpty(model.OrderFormText) ? Localizer.Loc.DocumentTwo : model.OrderFormText, model.DeliveryNumber + (model.OrderFormDate == null ? string.Empty : "/" + model.OrderFormDate?.ToString(Localizer.Loc.DateFormat)));

            topCell.AddElement(orderTable);
            table.AddCell(topCell);

            PdfPCell rightCell = new PdfPCell()
            {
                HorizontalAlignment = Rectangle.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER
            };

            PdfPTable clerkTable = new PdfPTable(new float[] { 5, 5 })
            {
                WidthPercentage = 100
            };

            CreateInvoiceDataTableCell(clerkTable, Localizer.Loc.Clerk, model.ClerkName);
            // A blank row is added under the clerk so this nested table has the same number of
            // rows as the middle one.
            CreateInvoiceDataTableCell(clerkTable, "", "");

            rightCell.AddElement(clerkTable);
            table.AddCell(rightCell);

            return table;
        }

        /// <summary>
        /// Appends exactly one row, a bold title cell and a normal data cell, to a two-column
        /// table, and returns that same table. The callers ignore the return value and rely on the
        /// side effect.
        /// </summary>
        private static IElement CreateInvoiceDataTableCell(PdfPTable table, string title, string data)
        {
            PdfPCell titleCell = new PdfPCell()
            {
                HorizontalAlignment = Rectangle.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER
            };

            titleCell.AddElement(new Paragraph(title, _textFontBold));
            table.AddCell(titleCell);

            PdfPCell dataCell = new PdfPCell()
            {
                HorizontalAlignment = Rectangle.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER
            };

            dataCell.AddElement(new Paragraph(data, _textFont));
            table.AddCell(dataCell);

            return table;
        }

        /// <summary>
        /// The free-form header text from the model, set 15 points below the previous section.
        /// </summary>
        private static IElement GenerateHeaderText(InvoiceReportViewModel model)
        {
            return new Paragraph(model.Header, _textFont)
            {
                SpacingBefore = 15,
            };
        }

        private static IElement GenerateInvoiceDataParagraph(string title, string data = null)
        {
            Paragraph invoiceData = new Paragraph() {MultipliedLeading = _textLeading};
            invoiceData.Add(new Chunk(title + " ", _textFontBold));
            invoiceData.Add(new Chunk(data, _textFont));
            return invoiceData;
        }

        /// <summary>
        /// Builds a three-column table. The first row holds the large title and number, a blank
        /// middle cell, and the issue block. All three cells share a 1-point bottom rule, so they
        /// form one underline across the page. The second row holds two blank cells and the
        /// optional copy number.
        /// </summary>
        private static IElement GenerateInvoiceNumber(InvoiceReportViewModel model)
        {
            Chunk invoiceTitle = new Chunk(Localizer.Loc.AdvancePayment + " ", _largeFontBold);
            Chunk invoiceNumber = new Chunk(string.IsNullOrEmpty(model.InvoiceNumber) && !model.FiscalDate.HasValue ? model.AcKeyDisplay : model.InvoiceNumber, _largeFont);
            PdfPTable table = new PdfPTable(new float[] { 6, 4, 5 })
            {
                WidthPercentage = 100
            };
            PdfPCell topLeftCell = new PdfPCell(new Paragraph() {
                invoiceTitle,
                invoiceNumber
            })
            {
                HorizontalAlignment = Rectangle.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                BorderWidthBottom = 1f,
                PaddingTop = 20,
                PaddingBottom = 8,
            };
            table.AddCell(topLeftCell);

            PdfPCell topMidCell = new PdfPCell()
            {
                HorizontalAlignment = Rectangle.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                BorderWidthBottom = 1f
            };
            table.AddCell(topMidCell);

            if (!string.IsNullOrEmpty(model.InvoiceNumber) || model.FiscalDate.HasValue)
            {
                Paragraph dateParagraph = new Paragraph();
                dateParagraph.Add(new Chunk(Localizer.Loc.TimeOfIssue + " ", _textFontBold));
                // A null FiscalDate leaves only the two line breaks, so the internal-number line
                // still starts two lines down.
                dateParagraph.Add(new Chunk(model.FiscalDate?.ToString(Localizer.Loc.DateTimeFormat) + "\n\n", _textFont));
                dateParagraph.Add(new Chunk(Localizer.Loc.InvoiceInternalNumber + " ", _textFontBold));
                dateParagraph.Add(new Chunk(model.AcKeyDisplay, _textFont));

                PdfPCell topRightCell = new PdfPCell(dateParagraph)
                {
                    HorizontalAlignment = Rectangle.ALIGN_LEFT,
                    VerticalAlignment = Rectangle.ALIGN_BOTTOM,
                    Border = Rectangle.NO_BORDER,
                    BorderWidthBottom = 1f,
                    PaddingBottom = 5,
                };
                table.AddCell(topRightCell);
            }
            else
            {
                // An empty cell with the same bottom rule completes the row and keeps the
                // underline continuous.
                table.AddCell(new PdfPCell()
                {
                    HorizontalAlignment = Rectangle.ALIGN_LEFT,
                    Border = Rectangle.NO_BORDER,
                    BorderWidthBottom = 1f,
                    PaddingBottom = 5,
                });
            }

            table.AddCell(new PdfPCell()
            {
                HorizontalAlignment = Rectangle.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                BorderWidthTop = 6f,
            });
            table.AddCell(new PdfPCell()
            {
                HorizontalAlignment = Rectangle.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
            });

            // The copy number is printed only for the RO localization and only when CopyNumber is
            // above zero. In every other case an empty cell completes the second row.
            if (model.CopyNumber > 0 && CurrentUser.Localization == SELTATIX.Contracts.Enums.Localization.Code.RO)
            {
                Paragraph copyParagraph = new Paragraph();
                copyParagraph.Add(new Chunk(Localizer.Loc.InvoiceCopyNumber + " ", _textFontBold));
                copyParagraph.Add(new Chunk(model.CopyNumber.ToString(), _textFont));

                PdfPCell copyCell = new PdfPCell(copyParagraph)
                {
                    HorizontalAlignment = Rectangle.ALIGN_LEFT,
                    Border = Rectangle.NO_BORDER,
                };
                table.AddCell(copyCell);
            }
            else
            {
                table.AddCell(new PdfPCell()
                {
                    HorizontalAlignment = Rectangle.ALIGN_LEFT,
                    Border = Rectangle.NO_BORDER,
                });
            }

            return table;
        }

        /// <summary>
        /// Builds the six-column item table: ident, title, quantity, value without tax, VAT and
        /// value with tax, with the title column twice as wide as the number columns. There is one
        /// header row and one row per item.
        /// </summary>
        private static IElement GenerateInvoiceTable(InvoiceReportViewModel model)
        {
            var invoiceTable = new PdfPTable(new float[] { 1.5f, 4f, 2, 2, 1, 2 })
            {
                WidthPercentage = 100,
                SpacingBefore = 20
            };

            // The alignment per column is indexed by position. The header loop and the body cells
            // both read from this array, so it must stay in step with the headers list.
            int[] alignments = { Rectangle.ALIGN_LEFT, Rectangle.ALIGN_LEFT, Rectangle.ALIGN_RIGHT, Rectangle.ALIGN_RIGHT, Rectangle.ALIGN_RIGHT, Rectangle.ALIGN_RIGHT };
            int i = 0;
            List<string> headers = new List<string>
            {
                Localizer.Loc.Ident,
                Localizer.Loc.Title,
                Localizer.Loc.Quantity,
                Localizer.Loc.ValueWithoutTax,
                Localizer.Loc.VATPercent,
                Localizer.Loc.ValueWithTax
            };
            foreach (var header in headers)
            {
                // Every header cell except the last gets a right hairline, giving column
                // separators in the header only.
                invoiceTable.AddCell(GenerateInvoiceHeaderCell(header, alignments[i], i != (headers.Count - 1)));                
                i++;
            }

            // The counter restarts at 1, so i equals Items.Count exactly on the last item, and
            // only that row gets a bottom hairline. With 3 items, only the third row is
            // underlined. With no items, only the header row is drawn.
            i = 1;
            foreach (var item in model.Items)
            {
                invoiceTable.AddCell(GenerateInvoiceBodyCell(item.Ident.ToString(), alignments[0], i == model.Items.Count));

                // The item name goes in the normal font. Note and description follow in the small
                // font, each only when non-empty, all with single line spacing.
                Paragraph itemTitleParagraph = new Paragraph() {MultipliedLeading = _textLeadingSmall};
                itemTitleParagraph.Add(new Paragraph(item.Name, _textFont) { MultipliedLeading = _textLeadingSmall });
                if (!string.IsNullOrEmpty(item.Note))
                {
                    itemTitleParagraph.Add(new Paragraph(item.Note,
                        _textFontSmall)
                    {
                        MultipliedLeading = _textLeadingSmall,
                        SpacingBefore = 0
                    });
                }
                if (!string.IsNullOrEmpty(item.Description))
                {
                    itemTitleParagraph.Add(new Paragraph(item.Description,
                        _textFontSmall)
                    {
                        MultipliedLeading = _textLeadingSmall,
                        SpacingBefore = 0
                    });
                }

                // The cell is created with empty text, and the composed title paragraph is then
                // added as an extra element below it.
                PdfPCell itemTitleCell = GenerateInvoiceBodyCell("", alignments[1], i == model.Items.Count);
                itemTitleCell.AddElement(itemTitleParagraph);
                invoiceTable.AddCell(itemTitleCell);

                // The n2 format prints two decimals with group separators, so 1234.5 becomes
                // "1,234.50" in an en-US style culture.
                invoiceTable.AddCell(GenerateInvoiceBodyCell($"{item.Quantity:n2}", alignments[2], i == model.Items.Count));
                invoiceTable.AddCell(GenerateInvoiceBodyCell($"{item.TotalPrice:n2}", alignments[3], i == model.Items.Count));
                invoiceTable.AddCell(GenerateInvoiceBodyCell($"{item.VAT:n2}", alignments[4], i == model.Items.Count));
                invoiceTable.AddCell(GenerateInvoiceBodyCell($"{item.TotalPriceWithVAT:n2}", alignments[5], i == model.Items.Count));

                i++;
            }

            return invoiceTable;
        }

        /// <summary>
        /// Builds a three-column table. The wide first column is always empty, so every label and
        /// amount sits at the right. Each row is three cells: spacer, shaded label and
        /// right-aligned amount.
        /// </summary>
        private static IElement GenerateTotalsTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 10, 3, 3 })
            {
                WidthPercentage = 100,
                SpacingBefore = 0.8f
            };

            table.AddCell(GenerateTotalsTableCell(string.Empty));
            table.AddCell(GenerateTotalsTableCell(Localizer.Loc.Total, Rectangle.ALIGN_LEFT, false, true));
            // When MoveGetOutSumResponse is present, the total is ForPay minus ForPay76aOnly. For
            // example, ForPay 120 with ForPay76aOnly 20 shows 100. Without it, TotalAmount is
            // shown.
            table.AddCell(GenerateTotalsTableCell($"{(model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.ForPay - model.MoveGetOutSumResponse.ForPay76aOnly : model.TotalAmount):n2}", Rectangle.ALIGN_RIGHT));

            // The basis row appears whenever the response exists and ForPay76aOnly is zero or
            // more, so a zero amount still prints a row.
            if (model.MoveGetOutSumResponse != null && model.MoveGetOutSumResponse.ForPay76aOnly >= 0)
            {
                table.AddCell(GenerateTotalsTableCell(string.Empty));
                table.AddCell(GenerateTotalsTableCell(Localizer.Loc.BasisODO, Rectangle.ALIGN_LEFT, false, true));
                table.AddCell(GenerateTotalsTableCell($"{model.MoveGetOutSumResponse.ForPay76aOnly:n2}", Rectangle.ALIGN_RIGHT));
            }

            // Whether the discount row appears depends on the model's TotalDiscount. The amount
            // shown comes from the response's Discount when a response exists.
            if (model.TotalDiscount != decimal.Zero)
            {
                table.AddCell(GenerateTotalsTableCell(string.Empty));
                table.AddCell(GenerateTotalsTableCell(Localizer.Loc.Discount, Rectangle.ALIGN_LEFT, false, true));
                table.AddCell(GenerateTotalsTableCell($"{(model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.Discount : model.TotalDiscount):n2}", Rectangle.ALIGN_RIGHT));
            }

            table.AddCell(GenerateTotalsTableCell(string.Empty));
            table.AddCell(GenerateTotalsTableCell(Localizer.Loc.VAT, Rectangle.ALIGN_LEFT, false, true));
            // Without a response, the VAT is the sum of TaxAmount over model.Taxes.
            table.AddCell(GenerateTotalsTableCell($"{(model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.Tax : model.Taxes.Sum(x => x.TaxAmount)):n2}", Rectangle.ALIGN_RIGHT));

            table.AddCell(GenerateTotalsTableCell(string.Empty));
            // The final row is the only bordered one: a top and bottom hairline with 6 points of
            // padding. Its label carries the currency code, and its amount is ForPay or
            // TotalAmountWithTax.
            table.AddCell(GenerateTotalsTableCell(Localizer.Loc.PaidAdvancePayment + " " + model.Currency, Rectangle.ALIGN_LEFT, true, true));
            table.AddCell(GenerateTotalsTableCell($"{(model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.ForPay : model.TotalAmountWithTax):n2}", Rectangle.ALIGN_RIGHT, true));

            return table;
        }

        /// <summary>
        /// Builds a four-column summary: tax name, base amount, VAT and value, with one row per
        /// model.Taxes entry.
        /// </summary>
        private static IElement GenerateTaxRatesTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 10, 3, 3, 4 })
            {
                WidthPercentage = 100,
                SpacingBefore = 5
            };

            int[] alignments = { Rectangle.ALIGN_LEFT, Rectangle.ALIGN_RIGHT, Rectangle.ALIGN_RIGHT, Rectangle.ALIGN_RIGHT };
            int i = 0;
            List<string> headers = new List<string>();
            headers.Add(Localizer.Loc.TaxRates.ToUpperInvariant());
            headers.Add(Localizer.Loc.BaseAmountShort);
            headers.Add(Localizer.Loc.VAT);
            headers.Add(Localizer.Loc.Value);
            foreach (var header in headers)
            {
                table.AddCell(GenerateHeaderCell(header, alignments[i]));
                i++;
            }

            // As in the item table, a counter starting at 1 marks the last tax row for the bottom
            // hairline. A null Taxes list leaves only the header row.
            i = 1;
            if (model.Taxes != null)
            {
                foreach (var item in model.Taxes)
                {
                    table.AddCell(GenerateBodyCell(item.TaxName, alignments[0], i == model.Taxes.Count));
                    table.AddCell(GenerateBodyCell($"{item.BaseAmount:n2}", alignments[1], i == model.Taxes.Count));
                    table.AddCell(GenerateBodyCell($"{item.TaxAmount:n2}", alignments[2], i == model.Taxes.Count));
                    table.AddCell(GenerateBodyCell($"{item.PayAmount:n2}", alignments[3], i == model.Taxes.Count));

                    i++;
                }
            }

            return table;
        }

        /// <summary>
        /// Builds a two-column list of excise names and values, with the last row underlined. A
        /// null Excices list leaves only the header row.
        /// </summary>
        private static IElement GenerateExciseTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 8, 2 })
            {
                WidthPercentage = 100
            };

            int[] alignments = { Rectangle.ALIGN_LEFT, Rectangle.ALIGN_RIGHT};
            int i = 0;
            List<string> headers = new List<string>();
            headers.Add(Localizer.Loc.Excises);
            headers.Add(Localizer.Loc.Value);
            foreach (var header in headers)
            {
                table.AddCell(GenerateHeaderCell(header, alignments[i]));
                i++;
            }

            i = 1;
            if (model.Excices != null)
            {
                foreach (var item in model.Excices)
                {
                    table.AddCell(GenerateBodyCell(item.Name, alignments[0], i == model.Excices.Count));
                    table.AddCell(GenerateBodyCell($"{item.Value:n2}", alignments[1], i == model.Excices.Count));

                    i++;
                }
            }
            return table;
        }

        /// <summary>
        /// Builds two columns. The left column is a stack of reference paragraphs: payment method,
        /// protection code, fiscalization code, note, statements and cancellation text. The right
        /// column holds the QR code, or nothing.
        /// </summary>
        private static IElement GenerateReferenceData(InvoiceReportViewModel model, bool displayQrCode)
        {
            PdfPTable table = new PdfPTable(new float[] { 4, 2 })
            {
                WidthPercentage = 100,
                SpacingBefore = 10
            };

            Paragraph leftParagraph = new Paragraph(1);
            // The payment method is printed only when it is set and the document already has a
            // fiscal date or invoice number.
            if (!string.IsNullOrEmpty(model.PaymentMethod) && (model.FiscalDate.HasValue || !string.IsNullOrEmpty(model.InvoiceNumber)))
            {
                var paymentMethod = new Paragraph();
                paymentMethod.SpacingAfter = 10;
                paymentMethod.MultipliedLeading = _textLeading;
                paymentMethod.Add(new Phrase(Localizer.Loc.PaymentMethod + ": ", _textFontBold));
                paymentMethod.Add(new Phrase(model.PaymentMethodDisplay, _textFont));
                leftParagraph.Add(paymentMethod);
            }

            // The protection code line also appears for any document with a fiscal date or invoice
            // number, even when the code itself is empty. In that case only the bold label is
            // printed.
            if (!string.IsNullOrEmpty(model.ProtectionCode) || model.FiscalDate.HasValue || !string.IsNullOrEmpty(model.InvoiceNumber))
            {
                var protectionCode = new Paragraph();
                protectionCode.MultipliedLeading = _textLeading;
                protectionCode.Add(new Phrase(Localizer.Loc.ProtectionCodeShort + ": ", _textFontBold));
                protectionCode.Add(new Phrase(model.ProtectionCode, _textFont));
                leftParagraph.Add(protectionCode);
            }

            // The fiscalization code uses the same rule as the protection code, followed by 10
            // points of spacing.
            if (!string.IsNullOrEmpty(model.FiscalizationCode) || model.FiscalDate.HasValue || !string.IsNullOrEmpty(model.InvoiceNumber))
            {
                var fiscalCode = new Paragraph();
                fiscalCode.SpacingAfter = 10;
                fiscalCode.MultipliedLeading = _textLeading;
                fiscalCode.Add(new Phrase(Localizer.Loc.FiscalizationCodeShort + ": ", _textFontBold));
                fiscalCode.Add(new Phrase(model.FiscalizationCode, _textFont));
                leftParagraph.Add(fiscalCode);
            }

            if (!string.IsNullOrWhiteSpace(model.Note))
            {
                var fiscalCode = new Paragraph();
                fiscalCode.SpacingAfter = 10;
                fiscalCode.MultipliedLeading = _textLeading;
                fiscalCode.Add(new Phrase(Localizer.Loc.Note + ": ", _textFontBold));
                // The note is passed through PdfHelper.GetNotePlainText before printing, and
                // whitespace-only notes are skipped.
                fiscalCode.Add(new Phrase(PdfHelper.GetNotePlainText(model.Note), _textFont));
                leftParagraph.Add(fiscalCode);
            }

            if (model.Statements.Count > 0)
            {
                // Each statement becomes its own paragraph. Only the last one gets 10 points of
                // spacing after it, which separates the block as a whole.
                for (int i = 0; i < model.Statements.Count; i++)
                {
                    var statement = new Paragraph();
                    if (i == model.Statements.Count - 1)
                    {
                        statement.SpacingAfter = 10;
                    }

                    statement.MultipliedLeading = _textLeading;
                    statement.Add(new Phrase(model.Statements[i], _textFont));
                    leftParagraph.Add(statement);
                }
            }

            if (!string.IsNullOrEmpty(model.CancelationLinkAcKey))
            {
                var cancelation = new Paragraph();
                cancelation.MultipliedLeading = _textLeading;
                cancelation.SpacingAfter = 20;
                // CreditCreatedBasedOnDocument is a format string. The cancellation key fills its
                // first placeholder.
                cancelation.Add(new Phrase(string.Format(Localizer.Loc.CreditCreatedBasedOnDocument, model.CancelationLinkAcKey), _textFont));
                leftParagraph.Add(cancelation);
            }

            PdfPCell leftCell = new PdfPCell()
            {
                Border = PdfPCell.NO_BORDER
            };
            leftCell.AddElement(leftParagraph);
            table.AddCell(leftCell);


            PdfPCell rightCell = new PdfPCell()
            {
                Border = PdfPCell.NO_BORDER
            };
            if (displayQrCode && !string.IsNullOrEmpty(model.QRCode))
            {
                rightCell.AddElement(GetQRImage(model.QRCode));
            }
            // The right cell is added even without a QR code, which keeps the two-column row
            // complete.
            table.AddCell(rightCell);

            return table;
        }

        /// <summary>
        /// A grey header cell with bold text, a top and bottom hairline, middle vertical alignment
        /// and a minimum height of 16 points. It is used by the tax-rate and excise tables.
        /// </summary>
        private static PdfPCell GenerateHeaderCell(string text, int horizontalAlignment = 0)
        {
            return new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = 0,
                BorderWidthTop = 0.2f,
                BorderWidthBottom = 0.2f,
                BackgroundColor = BaseColor.LightGray,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Rectangle.ALIGN_MIDDLE,
                MinimumHeight = 16
            };
        }

        /// <summary>
        /// The text is added through AddElement, which puts the cell in composite mode. In that
        /// mode iTextSharp uses the paragraph's own Alignment, so the alignment is set on the
        /// paragraph as well as on the cell.
        /// </summary>
        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = 0, bool borderBottom = false)
        {
            PdfPCell cell = new PdfPCell() {
                Border = 0,                
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Rectangle.ALIGN_MIDDLE,
                PaddingTop = 1,
                PaddingBottom = 3
            };
            // Only the bottom edge can be drawn. The callers pass true for the last row of a
            // table.
            cell.BorderWidthBottom = borderBottom ? 0.2f : 0f;

            cell.AddElement(new Paragraph(text, _textFont) {MultipliedLeading = _textLeadingSmall, Alignment = horizontalAlignment});
            return cell;
        }

        /// <summary>
        /// Like GenerateHeaderCell, but with an optional right hairline that acts as a column
        /// separator in the item table header.
        /// </summary>
        private static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = 0, bool borderRight = true)
        {
            return new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = 0,
                BorderWidthTop = 0.2f,
                BorderWidthRight = borderRight ? 0.2f : 0f,
                BorderWidthBottom = 0.2f,
                BackgroundColor = BaseColor.LightGray,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Rectangle.ALIGN_MIDDLE,
                MinimumHeight = 16
            };
        }

        /// <summary>
        /// Reuses the plain body cell and changes the vertical alignment to top. This way, numbers
        /// stay level with the first line of a multi-line title cell.
        /// </summary>
        private static PdfPCell GenerateInvoiceBodyCell(string text, int horizontalAlignment = 0, bool borderBottom = false)
        {
            PdfPCell cell = GenerateBodyCell(text, horizontalAlignment, borderBottom);
            cell.PaddingTop = 5;
            cell.PaddingTop = 3;
            cell.VerticalAlignment = Rectangle.ALIGN_TOP;

            return cell;
        }

        /// <summary>
        /// Cells with border true get a top and bottom hairline and 6 points of vertical padding
        /// instead of 3. backgroundShade adds LIGHT_SHADE and 5 points of left padding for label
        /// cells.
        /// </summary>
        private static PdfPCell GenerateTotalsTableCell(string text, int horizontalAlignment = 0, bool border = false, bool backgroundShade = false)
        {
            PdfPCell cell = new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = 0,
                BorderWidthBottom = border ? 0.2f : 0,
                BorderWidthTop = border ? 0.2f : 0,
                VerticalAlignment = Rectangle.ALIGN_MIDDLE,
                HorizontalAlignment = horizontalAlignment,
                PaddingTop = border ? 6 : 3,
                PaddingBottom = border ? 6 : 3
            };
            if (backgroundShade)
            {
                cell.BackgroundColor = LIGHT_SHADE;
                cell.PaddingLeft = 5;
            }
            return cell;
        }

        /// <summary>
        /// Returns a placeholder image when no logo is given, so the header cell is never empty of
        /// an image. Otherwise it decodes the base64 bytes, sets the image to 300 DPI, and scales
        /// it to fit a box.
        /// </summary>
        private static Image GetLogoImage(string base64)
        {
            if (string.IsNullOrEmpty(base64))
            {
                return Image.GetInstance((byte[])new System.Drawing.ImageConverter().ConvertTo(new System.Drawing.Bitmap(16, 16), typeof(byte[])));
            }

            Image chartImage = Image.GetInstance(Convert.FromBase64String(base64));
            chartImage.SetDpi(300, 300);
            var availableWidth = 300;
            var availableHeight = 120;

            // An image already smaller than 300x120 is fitted to its own size minus 15, keeping
            // its aspect ratio. For example, 200x100 fits within 185x85 at a scale of 0.85, giving
            // 170x85.
            if (chartImage.Width < availableWidth && chartImage.Height < availableHeight)
            {
                chartImage.ScaleToFit(chartImage.Width - 15, chartImage.Height - 15);

                return chartImage;
            }

            // A larger image is fitted within 285x105. For example, 600x200 scales by 0.475 to
            // 285x95.
            chartImage.ScaleToFit(availableWidth - 15, availableHeight - 15);

            return chartImage;
        }

        /// <summary>
        /// Encodes the string as a 100x100 QR bitmap with no quiet-zone margin using ZXing. It
        /// converts the bitmap to PNG bytes for iTextSharp, shrinks the image to fit 85x85, and
        /// aligns it right in its cell.
        /// </summary>
        private static Image GetQRImage(string qrCode)
        {
            var barcodeWriter = new BarcodeWriter();
            barcodeWriter.Options = new ZXing.QrCode.QrCodeEncodingOptions
            {
                Width = 100,
                Height = 100,
                Margin = 0,
                PureBarcode = true
            };
            barcodeWriter.Format = BarcodeFormat.QR_CODE;
            Image qrCodeImage = Image.GetInstance(ImageHelper.ToBytes(new System.Drawing.Bitmap(barcodeWriter.Write(qrCode)), System.Drawing.Imaging.ImageFormat.Png));
            qrCodeImage.ScaleToFit(85, 85);
            qrCodeImage.Alignment = Image.ALIGN_RIGHT;

            return qrCodeImage;
        }

    }
}
