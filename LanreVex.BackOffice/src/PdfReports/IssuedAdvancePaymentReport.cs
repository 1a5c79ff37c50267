/*
 * Builds an advance-payment document as a PDF in memory from an InvoiceReportViewModel with
 * iTextSharp and returns its bytes. Generate loads the fonts into static fields, opens the
 * document and adds eight sections from top to bottom: logo and company text, buyer and driver
 * blocks, dates and document references, the title with the number, the item table, totals, tax
 * rates, and notes. Each section builder returns a full-width PdfPTable made from the shared cell
 * helpers. Those helpers read the static fonts, so they only work after Generate has assigned
 * them.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using LanreVex_Data.Localizations;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

namespace LanreVex.BackOffice.PdfReports
{
    public class IssuedAdvancePaymentReport
    {

        #region Fonts
        /// <summary>
        /// Light grey background for the label cells in the totals table.
        /// </summary>
        private static readonly BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        /// <summary>
        /// These font fields are static and shared by every call, and Generate reassigns them at
        /// the start of each call. Any builder or cell helper called before that reads whatever
        /// fonts are already there.
        /// </summary>
        private static Font _textFont;
        private static Font _textFontBold;
        private static Font _textFontSmall;
        private static Font _largeFont;
        private static Font _largeFontBold;
        /// <summary>
        /// Multiplier of the font size, used as line spacing for normal text. With 7.7pt text, 1.3
        /// gives roughly 10pt between lines.
        /// </summary>
        private static float _textLeading = 1.3f;
        /// <summary>
        /// Single line spacing, used in table body cells so item rows stay compact.
        /// </summary>
        private static float _textLeadingSmall = 1.0f;
        #endregion

        /// <summary>
        /// Returns null for a null model. Otherwise it returns the finished PDF as a byte array.
        /// The section order below sets the visual order on the page.
        /// </summary>
        public static byte[] Generate(InvoiceReportViewModel model, bool isVATObligee)
        {
            if (model == null)
                return null;

            using (MemoryStream ms = new MemoryStream())
            {
                var document = new Document();
                // The margins are left 55, right 28, top 22 and bottom 22 points.
                document.SetMargins(55f, 28f, 22f, 22f);
                var writer = PdfWriter.GetInstance(document, ms);
                writer.PageEvent = new InvoiceWiterEvents(null, true);

                // The fonts must be set before document.Add runs any section builder, because
                // every builder and cell helper reads these fields.
                _textFont = FontHelper.GetUnicodeFont(7.7f);
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f);
                _textFontBold = FontHelper.GetUnicodeFont(7.7f, iTextSharp.text.Font.BOLD);
                _largeFont = FontHelper.GetUnicodeFont(16f);
                _largeFontBold = FontHelper.GetUnicodeFont(16f, iTextSharp.text.Font.BOLD);

                // Keeps document.Close from also closing the MemoryStream that the bytes are read
                // from below.
                writer.CloseStream = false;
                document.Open();

                // Each builder returns a table that is placed below the previous one, so
                // reordering these calls reorders the printed sections.
                document.Add(GenerateInvoiceTopInfo(model));
                document.Add(GenerateReceiverData(model));
                document.Add(GenerateInvoiceData(model));
                document.Add(GenerateInvoiceNumber(model));
                document.Add(GenerateInvoiceTable(model));
                document.Add(GenerateTotalsTable(model));
                document.Add(GenerateTaxRatesTable(model));
                document.Add(GenerateNoteData(model));

                // The document must be closed before ToArray so that iText writes the remaining
                // content into the stream.
                document.Close();
                var result = ms.ToArray();
                ms.Position = 0;
                ms.Dispose();

                writer.Close();

                return result;
            }
        }

        /// <summary>
        /// Two columns in a 7:3 width ratio: the logo on the left, anchored to the bottom, and two
        /// blocks of company text on the right, in regular and small font.
        /// </summary>
        private static IElement GenerateInvoiceTopInfo(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 7, 3 })
            {
                WidthPercentage = 100
            };

            // GetLogoImage always returns an image, even with no logo, so this cell is never
            // empty. The false argument stops iText from stretching the image to fill the cell.
            var topCell = new PdfPCell(GetLogoImage(model.CompanyLogo), false)
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_BOTTOM,
                Border = Rectangle.NO_BORDER
            };
            table.AddCell(topCell);

            var contactInfoCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
            };
            Paragraph contactInfoText = new Paragraph();
            // The first text block is followed by 5pt of space so it reads apart from the smaller
            // second block.
            contactInfoText.Add(new Paragraph(model.CompanyPrtTextA, _textFont)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_LEFT,
                SpacingAfter = 5
            });
            contactInfoText.Add(new Paragraph(model.CompanyPrtTextB, _textFontSmall)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_LEFT,
            });
            contactInfoCell.AddElement(contactInfoText);
            table.AddCell(contactInfoCell);

            return table;
        }

        /// <summary>
        /// A 2x2 grid: a row of small labels with a thin bottom rule, then a row with the matching
        /// info blocks. The left column follows Issuer and the right column follows ThirdPerson.
        /// </summary>
        public static IElement GenerateReceiverData(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(2)
            {
                WidthPercentage = 100
            };

            var sellerLabelCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                BorderWidthBottom = 0.01f,
                PaddingTop = 15,
            };
            // When Issuer is null the label is a single space, so the cell keeps its text height
            // and bottom rule and both columns line up. The text shown is the Buyer string even
            // though the cell variable is named for the seller.
            sellerLabelCell.AddElement(new Paragraph(model.Issuer != null ? Localizer.Loc.Buyer : " ", _textFontSmall));
            table.AddCell(sellerLabelCell);

            var buyerLabelCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                BorderWidthBottom = 0.01f,
                PaddingTop = 15,
            };
            buyerLabelCell.AddElement(new Paragraph(model.ThirdPerson != null ? Localizer.Loc.Driver : " ", _textFontSmall));
            table.AddCell(buyerLabelCell);

            var sellerInfoCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                PaddingRight = 50
            };
            // The info paragraph is added only when Issuer exists. Otherwise the cell stays empty
            // but is still added, so the row keeps its two cells.
            if (model.Issuer != null)
                sellerInfoCell.AddElement(new Paragraph(model.IssuerInfo, _textFont)
                {
                    MultipliedLeading = _textLeading
                });
            // The 50pt right padding keeps the left info text from running up to the right column.
            table.AddCell(sellerInfoCell);

            var buyerInfoCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
            };
            if (model.ThirdPerson != null)
                buyerInfoCell.AddElement(new Paragraph(model.ThirdPartyInfo, _textFont)
                {
                    MultipliedLeading = _textLeading
                });
            table.AddCell(buyerInfoCell);

            return table;
        }

        /// <summary>
        /// Three equal columns of "Title value" lines: dates on the left, the two document
        /// references in the middle, and the clerk on the right.
        /// </summary>
        private static IElement GenerateInvoiceData(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(3)
            {
                WidthPercentage = 100,
                SpacingBefore = 25
            };

            var topLeftCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER
            };
            topLeftCell.AddElement(GenerateInvoiceDataParagraph(Localizer.Loc.Date, model.Date?.ToString(Localizer.Loc.DateFormat)));
            // Joins the post name and the VAT date with a comma. For example, post "Main" and a
            // VAT date give "Main, <date>". With no post name only the date remains, and with no
            // VAT date only "Main, " remains.
            topLeftCell.AddElement(GenerateInvoiceDataParagraph(Localizer.Loc.ContractPlaceDate, (!string.IsNullOrEmpty(model.UserPostName) ? model.UserPostName + ", " : string.Empty) + model.DateVAT?.ToString(Localizer.Loc.DateFormat)));
            // Prints only the bold label, because the value is an empty string.
            topLeftCell.AddElement(GenerateInvoiceDataParagraph(Localizer.Loc.CurrencyDate, ""));
            table.AddCell(topLeftCell);

            var topMiddleCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER
            };
            // Uses OrderText as the label and falls back to the localized DocumentOne text when it
            // is empty. The value is the order number, plus "/" and the issue date when that date
            // is set. For example, order 42 with an issue date gives "42/<date>", and with no date
            // it gives just "42".
            topMiddleCell.AddElement(GenerateInvoiceDataParagraph(string.IsNullOrEmpty(model.OrderText) ? Localizer.Loc.DocumentOne : model.OrderText, model.OrderNumber + (model.IssueDate == null ? string.Empty : "/" + model.IssueDate?.ToString(Localizer.Loc.DateFormat))));
            // Same pattern for the second reference: OrderFormText or DocumentTwo as the label,
            // and DeliveryNumber with an optional "/" plus OrderFormDate.
            topMiddleCell.AddElement(GenerateInvoiceDataParagraph(string.IsNullOrEmpty(model.OrderFormText) ? Localizer.Loc.DocumentTwo : model.OrderFormText, model.DeliveryNumber + (model.OrderFormDate == null ? string.Empty : "/" + model.OrderFormDate?.ToString(Localizer.Loc.DateFormat))));
            table.AddCell(topMiddleCell);

            var clerkCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
            };
            clerkCell.AddElement(GenerateInvoiceDataParagraph(Localizer.Loc.Clerk, model.ClerkName));
            table.AddCell(clerkCell);
            return table;

        }

        /// <summary>
        /// One full-width cell holding the note, if any, and then each statement on its own line.
        /// The table is added even when both are empty, so the 30pt spacing before it always
        /// appears.
        /// </summary>
        private static IElement GenerateNoteData(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(1)
            {
                WidthPercentage = 100,
                SpacingBefore = 30
            };

            // Outer container paragraph. The argument sets its leading to 1, and the child
            // paragraphs set their own spacing.
            Paragraph paragraph = new Paragraph(1);
            if (!string.IsNullOrEmpty(model.Note))
            {
                Paragraph noteText = new Paragraph
                {
                    SpacingAfter = 10,
                    MultipliedLeading = _textLeading
                };
                // The note is passed through PdfHelper.GetNotePlainText before printing, so the
                // text shown is that helper's output, not the raw Note value.
                noteText.Add(new Phrase(PdfHelper.GetNotePlainText(model.Note), _textFont));
                paragraph.Add(noteText);
            }

            // Each statement becomes a separate paragraph in list order, added after the note.
            if (model.Statements.Count > 0)
            {
                foreach (var statement in model.Statements)
                {
                    Paragraph statementText = new Paragraph();
                    statementText.MultipliedLeading = _textLeading;

                    statementText.Add(new Phrase(statement, _textFont));
                    paragraph.Add(statementText);
                }
            }

            var textCell = new PdfPCell()
            {
                Border = Rectangle.NO_BORDER,
            };
            textCell.AddElement(paragraph);
            table.AddCell(textCell);

            return table;
        }

        /// <summary>
        /// Builds a "Title value" line: the title in bold followed by a space, then the data in
        /// regular font. It is used for every labelled field in the dates and references block.
        /// </summary>
        private static IElement GenerateInvoiceDataParagraph(string title, string data = null)
        {
            Paragraph paragraph = new Paragraph()
            {
                MultipliedLeading = _textLeading
            };

            paragraph.Add(new Chunk(title + " ", _textFontBold));
            paragraph.Add(new Chunk(data, _textFont));

            return paragraph;
        }

        /// <summary>
        /// A 3-column table in a 6:4:5 ratio with six cells, which gives two rows. The first row
        /// carries the large "AdvancePayment &lt;number&gt;" title, and each of its cells has a 1pt
        /// bottom border, so one rule runs across the full width. The second row holds blank cells.
        /// </summary>
        private static IElement GenerateInvoiceNumber(InvoiceReportViewModel model)
        {
            // A bold label followed by the number in regular large font, both at 16pt.
            var invoiceTextChunk = new Chunk(Localizer.Loc.AdvancePayment + " ", _largeFontBold);
            var invoiceNumberChunk = new Chunk(model.AcKeyDisplay, _largeFont);

            PdfPTable table = new PdfPTable(new float[] { 6, 4, 5 })
            {
                WidthPercentage = 100,
            };

            // A Paragraph held through a Phrase variable, so both chunks flow on one line inside
            // the cell.
            Phrase invoiceNumberPharse = new Paragraph();
            invoiceNumberPharse.Add(invoiceTextChunk);
            invoiceNumberPharse.Add(invoiceNumberChunk);
            // The 20pt top padding and 8pt bottom padding set the space above and below the title
            // relative to the rule.
            PdfPCell invoiceNumberCell = new PdfPCell(invoiceNumberPharse)
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                BorderWidthBottom = 1f,
                PaddingTop = 20,
                PaddingBottom = 8,
            };
            table.AddCell(invoiceNumberCell);

            PdfPCell dateInfoCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                BorderWidthBottom = 1f,
            };

            table.AddCell(dateInfoCell);

            var table2Cell1 = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                BorderWidthBottom = 1f,
                PaddingBottom = 5,
            };

            table.AddCell(table2Cell1);

            var table2Cell2 = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
                BorderWidthTop = 6f,
            };

            table.AddCell(table2Cell2);

            table.AddCell(new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
            });


            table.AddCell(new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = Rectangle.NO_BORDER,
            });

            return table;

        }

        /// <summary>
        /// Six-column item table with widths 3:4.5:2.5:1.3:1.5:3. The header row comes first, then
        /// one row per item. Only the last item row gets a bottom border, which closes the table.
        /// </summary>
        private static IElement GenerateInvoiceTable(InvoiceReportViewModel model)
        {
            PdfPTable itemTable = new PdfPTable(new float[] { 3f, 4.5f, 2.5f, 1.3f, 1.5f, 3f });
            itemTable.WidthPercentage = 100;
            itemTable.SpacingBefore = 20;

            // Alignments picked by index. Header columns 0 to 5 use the first six entries. The
            // body uses index 7 (right-aligned) for the value column.
            var alignment = new[] { Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };

            int index = 0;

            List<string> invoiceHeaders = new List<string>() { Localizer.Loc.Ident,
                                                               Localizer.Loc.Title,
                                                               Localizer.Loc.Price,
                                                               Localizer.Loc.TaxCode,
                                                               Localizer.Loc.GridTax + " %",
                                                               Localizer.Loc.Value};

            foreach (var header in invoiceHeaders)
            {
                // Every header except the last gets a thin right border, which draws vertical
                // separators between the headers only.
                itemTable.AddCell(GenerateInvoiceHeaderCell(header, alignment[index], index != (invoiceHeaders.Count - 1) ? true : false));
                ++index;
            }

            // The row counter starts at 1 so that index == Count is true on the final item. With
            // three items, only the third row gets the bottom rule.
            index = 1;
            foreach (var item in model.Items)
            {
                itemTable.AddCell(GenerateInvoiceBodyCell(item.Ident.ToString(), alignment[0], index == model.Items.Count));
                // The name cell stacks the item name in regular font, then the note and then the
                // description in small font, each only when present.
                Paragraph nameAndDescription = new Paragraph { MultipliedLeading = _textLeadingSmall };
                nameAndDescription.Add(new Paragraph(item.Name, _textFont) { MultipliedLeading = _textLeadingSmall });

                if (!string.IsNullOrEmpty(item.Note))
                {
                    nameAndDescription.Add(new Paragraph(item.Note, _textFontSmall) { MultipliedLeading = _textLeadingSmall, SpacingBefore = 0 });
                }

                if (!string.IsNullOrEmpty(item.Description))
                {
                    nameAndDescription.Add(new Paragraph(item.Description, _textFontSmall) { MultipliedLeading = _textLeadingSmall, SpacingBefore = 0 });
                }

                // The cell is created with empty text and then receives the stacked paragraphs, so
                // the name block sits under the cell's initial empty paragraph.
                var itemNameCell = GenerateInvoiceBodyCell("", alignment[1], index == model.Items.Count);
                itemNameCell.AddElement(nameAndDescription);

                itemTable.AddCell(itemNameCell);
                // Amounts use the n2 format: thousands separators and two decimals in the current
                // culture.
                itemTable.AddCell(GenerateInvoiceBodyCell($"{item.Price:n2}", alignment[2], index == model.Items.Count));
                itemTable.AddCell(GenerateInvoiceBodyCell(item.VATCode, alignment[3], index == model.Items.Count));
                itemTable.AddCell(GenerateInvoiceBodyCell($"{item.VATPriceRB:n2}", alignment[4], index == model.Items.Count));
                itemTable.AddCell(GenerateInvoiceBodyCell($"{item.TotalPriceWithVATRB:n2}", alignment[7], index == model.Items.Count));

                ++index;
            }

            return itemTable;
        }

        /// <summary>
        /// Three columns in a 10:3:3 ratio. Each row is an empty spacer cell, a shaded label and a
        /// right-aligned bold amount. Rows are Total, then an optional BasisODO row, an optional
        /// Discount row, VAT, and a bordered ToPay row.
        /// </summary>
        private static IElement GenerateTotalsTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 10, 3, 3 })
            {
                WidthPercentage = 100,
                SpacingBefore = 0.8f
            };
            table.AddCell(GenerateTotalsTableCell(string.Empty));
            table.AddCell(GenerateTotalsTableCell(Localizer.Loc.Total, 0, false, true));
            // When MoveGetOutSumResponse exists, Total is ForPay minus ForPay76aOnly. For example,
            // ForPay 120 and ForPay76aOnly 20 give Total 100.00, a BasisODO row of 20.00 and ToPay
            // 120.00. Without the response, TotalAmount is used.
            table.AddCell(GenerateTotalsTableCell($"{(model.MoveGetOutSumResponse != null ? (model.MoveGetOutSumResponse.ForPay - model.MoveGetOutSumResponse.ForPay76aOnly) : model.TotalAmount):n2}", 2, false));

            // The BasisODO row needs the response and a non-negative ForPay76aOnly, so a value of
            // zero still prints a 0.00 row.
            if (model.MoveGetOutSumResponse != null && model.MoveGetOutSumResponse.ForPay76aOnly >= 0)
            {
                table.AddCell(GenerateTotalsTableCell(string.Empty));
                table.AddCell(GenerateTotalsTableCell(Localizer.Loc.BasisODO, 0, false, true));
                table.AddCell(GenerateTotalsTableCell($"{model.MoveGetOutSumResponse?.ForPay76aOnly:n2}", 2, false));
            }

            // Whether the discount row appears depends on model.TotalDiscount. When the response
            // exists, the amount printed comes from the response's Discount instead.
            if (model.TotalDiscount != 0)
            {
                table.AddCell(GenerateTotalsTableCell(string.Empty));
                table.AddCell(GenerateTotalsTableCell(Localizer.Loc.Discount, 0, false, true));
                table.AddCell(GenerateTotalsTableCell($"{(model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.Discount : model.TotalDiscount):n2}", 2, false));
            }

            table.AddCell(GenerateTotalsTableCell(string.Empty));
            table.AddCell(GenerateTotalsTableCell(Localizer.Loc.VAT, 0, false, true));
            // Without the response, VAT is the sum of TaxAmount over TaxesTR, or 0 when TaxesTR is
            // null.
            table.AddCell(GenerateTotalsTableCell($"{(model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.Tax : (model.TaxesTR?.Sum(x => x.TaxAmount) ?? 0)):n2}", 2, false));

            table.AddCell(GenerateTotalsTableCell(string.Empty));
            // The currency code is appended to the ToPay label. This row alone has the border flag
            // set, so it gets top and bottom rules and taller padding.
            table.AddCell(GenerateTotalsTableCell(Localizer.Loc.ToPay + " " + model.Currency, 0, true, true));
            table.AddCell(GenerateTotalsTableCell($"{(model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.ForPay : model.TotalAmountWithTax):n2}", 2, true));
            return table;
        }

        /// <summary>
        /// Four columns in a 10:3:3:4 ratio: tax name, base amount, VAT and value, with one row per
        /// TaxesTR entry. When TaxesTR is null only the header row is produced.
        /// </summary>
        private static IElement GenerateTaxRatesTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 10, 3, 3, 4 })
            {
                WidthPercentage = 100,
                SpacingBefore = 5
            };

            var alignment = new[] { Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };

            int index = 0;

            // Only the first header is upper-cased, using the invariant culture.
            List<string> invoiceHeaders = new List<string>()
            {
                Localizer.Loc.TaxRates.ToUpperInvariant(),
                Localizer.Loc.BaseAmountShort,
                Localizer.Loc.VAT,
                Localizer.Loc.Value
            };

            foreach (var header in invoiceHeaders)
            {
                table.AddCell(GenerateHeaderCell(header, alignment[index]));
                ++index;
            }

            // As in the item table, a counter starting at 1 gives the bottom rule to the last tax
            // row only.
            index = 1;
            if (model.TaxesTR != null)
                foreach (var item in model.TaxesTR)
                {
                    table.AddCell(GenerateBodyCell(item.TaxName, alignment[0], index == model.TaxesTR.Count));
                    table.AddCell(GenerateBodyCell($"{item.BaseAmount:n2}", alignment[1], index == model.TaxesTR.Count));
                    table.AddCell(GenerateBodyCell($"{item.TaxAmount:n2}", alignment[2], index == model.TaxesTR.Count));
                    table.AddCell(GenerateBodyCell($"{item.PayAmount:n2}", alignment[3], index == model.TaxesTR.Count));
                    ++index;
                }

            return table;
        }

        #region Cell generators

        /// <summary>
        /// Bold header cell on a light grey background, with thin top and bottom rules, centred
        /// vertically, at least 16pt tall.
        /// </summary>
        private static PdfPCell GenerateHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT)
        {
            return new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = Rectangle.NO_BORDER,
                BorderWidthTop = 0.2f,
                BorderWidthBottom = 0.2f,
                BackgroundColor = BaseColor.LightGray,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                MinimumHeight = 16
            };
        }

        /// <summary>
        /// Body cell in composite mode, because its content is added with AddElement. In that mode
        /// iText takes horizontal alignment from the paragraph, which is why it is set on both the
        /// cell and the paragraph. The font defaults to _textFont when none is given.
        /// </summary>
        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            var cell = new PdfPCell()
            {
                Border = Rectangle.NO_BORDER,
                BorderWidthBottom = borderBottom ? 0.2f : 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                PaddingTop = 1,
                PaddingBottom = 3
            };
            cell.AddElement(new Paragraph(text, font != null ? font : _textFont)
            {
                MultipliedLeading = _textLeadingSmall,
                Alignment = horizontalAlignment
            });
            return cell;
        }

        /// <summary>
        /// A header cell that also gets a 0.2pt right border when borderRight is true.
        /// </summary>
        private static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderRight = true)
        {
            var cell = GenerateHeaderCell(text, horizontalAlignment);
            cell.BorderWidthRight = borderRight ? 0.2f : 0;
            return cell;
        }

        /// <summary>
        /// A body cell with top vertical alignment, so short values line up with the first line of
        /// a multi-line name cell in the same row.
        /// </summary>
        private static PdfPCell GenerateInvoiceBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false)
        {
            var cell = GenerateBodyCell(text, horizontalAlignment, borderBottom);
            // The later assignment wins, so the resulting top padding is 3.
            cell.PaddingTop = 5;
            cell.PaddingTop = 3;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            return cell;
        }

        /// <summary>
        /// Bold cell for the totals table. With border set, it gets 0.2pt top and bottom rules and
        /// 6pt vertical padding instead of 3. With backgroundShade set, it gets the LIGHT_SHADE
        /// fill and 5pt left padding.
        /// </summary>
        private static PdfPCell GenerateTotalsTableCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool border = false, bool backgroundShade = false)
        {
            var cell = new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = Rectangle.NO_BORDER,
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
                cell.PaddingLeft = 5;
            }

            return cell;
        }

        #endregion

        /// <summary>
        /// Decodes a base64 logo and scales it. An empty or null string yields a blank 16x16
        /// bitmap, so the caller always gets an image. A string that is not valid base64 makes
        /// Convert.FromBase64String throw a FormatException.
        /// </summary>
        private static Image GetLogoImage(string base64)
        {
            if (string.IsNullOrEmpty(base64))
            {
                // Converts a new, empty 16x16 bitmap to bytes through ImageConverter so iText can
                // load it like any other image.
                var temp = new System.Drawing.ImageConverter().ConvertTo(new System.Drawing.Bitmap(16, 16), typeof(Byte[])) as Byte[];
                return Image.GetInstance(temp);
            }

            var logoImage = Image.GetInstance(Convert.FromBase64String(base64));
            logoImage.SetDpi(300, 300);
            var maxWidth = 300;
            var maxHeight = 120;
            // An image smaller than 300x120 in both dimensions is fitted 15 units inside its own
            // size. For example, 200x80 fits within 185x65. Anything reaching either limit is
            // fitted within 285x105. ScaleToFit keeps the aspect ratio, so 600x200 ends up about
            // 285x95.
            if (logoImage.Width < maxWidth && logoImage.Height < maxHeight)
            {
                logoImage.ScaleToFit(logoImage.Width - 15, logoImage.Height - 15);
                return logoImage;
            }

            logoImage.ScaleToFit(maxWidth - 15, maxHeight - 15);
            return logoImage;
        }

        /// <summary>
        /// Renders text as a 100x100 QR code with ZXing, with no quiet-zone margin and no
        /// human-readable text. It converts the code to PNG bytes, then scales the result to fit
        /// 85x85 points, right-aligned.
        /// </summary>
        private static Image GetQRImage(string qrCode)
        {
            BarcodeWriter barcodeWriter = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new QrCodeEncodingOptions
                {
                    Width = 100,
                    Height = 100,
                    Margin = 0,
                    PureBarcode = true
                }
            };
            iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(ImageHelper.ToBytes(new System.Drawing.Bitmap(barcodeWriter.Write(qrCode)), ImageFormat.Png));
            image.ScaleToFit(85, 85);
            image.Alignment = Element.ALIGN_RIGHT;

            return image;
        }

        /// <summary>
        /// A body cell with 5pt top padding and top vertical alignment. The optional font is passed
        /// through to GenerateBodyCell.
        /// </summary>
        private static PdfPCell GenerateItemSumBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            var cell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);

            cell.PaddingTop = 5;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            return cell;
        }
    }
}
