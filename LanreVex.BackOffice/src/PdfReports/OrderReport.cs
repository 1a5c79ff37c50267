/*
 * Builds an order document as a PDF in memory and returns its bytes, stacking full-width
 * iTextSharp tables from top to bottom: company header with logo, the two parties, dates and
 * clerk, the order number band, item lines, totals, a tax-rate breakdown for buyer orders, and
 * closing notes. Generate assigns the shared static fonts before calling any section builder, and
 * every builder reads those fonts, so the builders depend on Generate having run first. Several
 * sections change their content when the current user's localization is RS and the model carries a
 * fiscal number. The Generic helpers give header, body and totals cells their common borders,
 * padding and fonts.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.BackOffice.Helpers;
using iTextSharp.text.pdf.draw;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.PdfReports
{
    public class OrderReport
    {
        /// <summary>
        /// Light gray background used only by the shaded label cells of the totals table.
        /// </summary>
        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        /// <summary>
        /// These fonts are static, shared by every call, and set only inside Generate; each section
        /// builder reads them, so they must be assigned before any builder runs.
        /// </summary>
        private static iTextSharp.text.Font _textFont;
        private static iTextSharp.text.Font _textFontBold;
        private static iTextSharp.text.Font _textFontSmall;
        private static iTextSharp.text.Font _largeFont;
        private static iTextSharp.text.Font _largeFontBold;
        /// <summary>
        /// Leading multipliers relative to font size: for the 7.7pt text font, 1.3 gives lines
        /// about 10pt apart (1.3 × 7.7 = 10.01), while 1.0 keeps item-cell lines at 7.7pt.
        /// </summary>
        private static float _textLeading = 1.3F;
        private static float _textLeadingSmall = 1.0F;


        /// <summary>
        /// Returns null for a null model and otherwise the finished PDF bytes; sections are added
        /// in the order they appear on the page, so reordering the Add calls reorders the printed
        /// document.
        /// </summary>
        public static byte[] Generate(OrderReportViewModel model, PaSysParams paSysParam)
        {
            if (model == null)
            {
                return null;
            }
            byte[] result;
            using (MemoryStream ms = new MemoryStream())
            {
                Document document = new Document();

                // Margins in points as left, right, top, bottom: a wider 55pt left margin and 28pt
                // right, with 22pt at top and bottom.
                document.SetMargins(55, 28, 22, 22);

                PdfWriter writer = PdfWriter.GetInstance(document, ms);
                // The bold variants use the same sizes as their regular counterparts with an extra
                // argument of 1; the 16pt pair is used only for the order title.
                _textFont = FontHelper.GetUnicodeFont(7.7f);
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f);
                _textFontBold = FontHelper.GetUnicodeFont(7.7f, 1);
                _largeFont = FontHelper.GetUnicodeFont(16);
                _largeFontBold = FontHelper.GetUnicodeFont(16f, 1);
                // Keeps the writer from closing the memory stream when the document is closed, so
                // the stream's contents can still be read afterwards.
                writer.CloseStream = false;
                // The document must be opened before any element is added.
                document.Open();
                document.Add(GenerateInvoiceTopInfo(paSysParam));
                document.Add(GenerateReceiverData(model));
                document.Add(GenerateInvoiceData(model));
                document.Add(GenerateInvoiceNumber(model));
                document.Add(GenerateInvoiceTable(model));
                document.Add(GenerateTotalsTable(model));
                // The tax-rate breakdown is printed only for buyer orders; other order types go
                // straight from totals to the reference notes.
                if (model.OrderType == OrderType.Buyer)
                    document.Add(GenerateTaxRatesTable(model));

                document.Add(GenerateReferenceData(model));


                // Closing the document writes out the rest of the PDF into the stream, so the
                // bytes are copied only after this call.
                document.Close();
                byte[] bytes = ms.ToArray();
                ms.Position = 0;
                ms.Dispose();
                writer.Close();
                result = bytes;
            }
            return result;
        }

        /// <summary>
        /// Two-column borderless header: the logo on the left, and on the right two right-aligned
        /// text blocks from the system parameters, the second in the small font.
        /// </summary>
        private static IElement GenerateInvoiceTopInfo(PaSysParams model)
        {
            PdfPTable table = new PdfPTable(2)
            {
                WidthPercentage = 100
            };

            // The false fit argument leaves the image at the size GetLogoImage gave it instead of
            // stretching it to the cell.
            var logoCell = new PdfPCell(GetLogoImage(model.CompanyLogo), false)
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_TOP,
                Border = 0
            };
            table.AddCell(logoCell);

            var companySign = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_RIGHT,
                Border = 0,
            };

            var phrase = new Paragraph();
            // SpacingAfter of 5 separates the first company text block from the smaller second
            // one.
            phrase.Add(new Paragraph(model.AcCompanyPrtTextA, _textFont) { MultipliedLeading = _textLeading, Alignment = Element.ALIGN_RIGHT, SpacingAfter = 5 });
            phrase.Add(new Paragraph(model.AcCompanyPrtTextB, _textFontSmall) { MultipliedLeading = _textLeading, Alignment = Element.ALIGN_RIGHT });

            companySign.AddElement(phrase);
            table.AddCell(companySign);
            return table;
        }

        /// <summary>
        /// Two-by-two table: a caption row with a hairline underline, then a data row. The left
        /// side shows the consignee, captioned Orderer for buyer orders and Supplier otherwise; the
        /// right side shows the receiver captioned Driver. An absent party gets a single-space
        /// caption and an empty data cell, which keeps each row at two cells so data stays under
        /// its caption.
        /// </summary>
        public static IElement GenerateReceiverData(OrderReportViewModel model)
        {
            PdfPTable table = new PdfPTable(2)
            {
                WidthPercentage = 100
            };

            var leftCaption = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 0.01F,
                PaddingTop = 15
            };
            leftCaption.AddElement(new Paragraph(model.Consignee != null
                    ? (model.OrderType == OrderType.Buyer ? Localizer.Loc.Orderer : Localizer.Loc.Supplier)
                    : " ", _textFontSmall));
            table.AddCell(leftCaption);

            var rightCaption = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 0.01F,
                PaddingTop = 15
            };
            rightCaption.AddElement(new Paragraph(model.Receiver != null ? Localizer.Loc.Driver : " ", _textFontSmall));
            table.AddCell(rightCaption);

            // A data cell is filled only for a party that is present; a missing party gets an empty cell.
            if (model.Consignee != null)
            {
                var leftData = new PdfPCell()
                {
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    Border = 0
                };
                leftData.AddElement(new Paragraph(model.ConsigneeInfo, _textFont) { MultipliedLeading = _textLeading });
                table.AddCell(leftData);
            }
            else
            {
                table.AddCell(new PdfPCell { Border = 0 });
            }

            if (model.Receiver != null)
            {
                // The 50pt right padding keeps receiver text from running to the right edge of the
                // page.
                var rightData = new PdfPCell()
                {
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    Border = 0,
                    PaddingRight = 50
                };
                rightData.AddElement(new Paragraph(model.ReceiverInfo, _textFont) { MultipliedLeading = _textLeading });
                table.AddCell(rightData);
            }
            else
            {
                table.AddCell(new PdfPCell { Border = 0 });
            }

            return table;
        }

        /// <summary>
        /// Three-column block of labelled values. Left: order date, then delivery deadline for
        /// buyer orders or validity date for other types. Middle: the delivery deadline for buyer
        /// orders, otherwise empty but still added to keep three cells. Right: delivery, clerk and,
        /// for fiscalized RS orders, time of issue.
        /// </summary>
        private static IElement GenerateInvoiceData(OrderReportViewModel model)
        {
            PdfPTable table = new PdfPTable(3)
            {
                WidthPercentage = 100,
                SpacingBefore = 25
            };

            var leftSide = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };
            // Dates are formatted with the localized date format; a null date yields null, which
            // is passed on as the value chunk's text.
            leftSide.AddElement(GenerateInvoiceDataParagraph(Localizer.Loc.Date, model.Date?.ToString(Localizer.Loc.DateFormat)));
            if (model.OrderType == OrderType.Buyer)
            {
                leftSide.AddElement(GenerateInvoiceDataParagraph(Localizer.Loc.DeliveryDeadline, model.DeliveryDeadline?.ToString(Localizer.Loc.DateFormat)));
            }
            else
            {
                leftSide.AddElement(GenerateInvoiceDataParagraph(Localizer.Loc.OrderValidity, model.DateValid?.ToString(Localizer.Loc.DateFormat)));
            }
            table.AddCell(leftSide);

            var rightSide = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };

            if (model.OrderType == OrderType.Buyer)
            {
                rightSide.AddElement(GenerateInvoiceDataParagraph(Localizer.Loc.DeliveryDeadline, model.DeliveryDeadline?.ToString(Localizer.Loc.DateFormat)));
            }
            table.AddCell(rightSide);

            var final = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };
            final.AddElement(GenerateInvoiceDataParagraph(Localizer.Loc.Delivery, model.Delivery));
            // For an RS user with a fiscal number, the Clerk label shows Referent instead of
            // Clerk.
            if (!string.IsNullOrEmpty(model.FiscalNumber) && CurrentUser.Localization == SELTATIX.Contracts.Enums.Localization.Code.RS)
            {
                final.AddElement(GenerateInvoiceDataParagraph(Localizer.Loc.Clerk, model.Referent));
            }
            else
            {
                final.AddElement(GenerateInvoiceDataParagraph(Localizer.Loc.Clerk, model.Clerk));

            }
            if(!string.IsNullOrEmpty(model.FiscalNumber) && CurrentUser.Localization == SELTATIX.Contracts.Enums.Localization.Code.RS)
            {
                // Time of issue is the fiscal date when set, otherwise the local time at which the
                // PDF is generated, formatted with the localized date-time format.
                var dateOfIssue = model.FiscalDate != null ? (DateTime)model.FiscalDate : DateTime.Now;
                final.AddElement(GenerateInvoiceDataParagraph(Localizer.Loc.TimeOfIssue, dateOfIssue.ToString(Localizer.Loc.DateTimeFormat)));
            }
            table.AddCell(final);

            return table;
        }

        /// <summary>
        /// Produces one line with the title in bold followed by a space, then the value in the
        /// regular font.
        /// </summary>
        private static IElement GenerateInvoiceDataParagraph(string title, string data = null)
        {
            var paragraph = new Paragraph() { MultipliedLeading = _textLeading };
            paragraph.Add(new Chunk($"{title} ", _textFontBold));
            paragraph.Add(new Chunk(data, _textFont));
            return paragraph;
        }

        /// <summary>
        /// Order number band in a 6:4:5 table, giving column shares of 40%, about 26.7% and about
        /// 33.3% of the width. The first row holds the large title and number, an empty middle
        /// cell, and either the internal number or an empty cell, all with a 1pt bottom rule. The
        /// second row is spacing whose first cell carries a 6pt top border, drawing a heavier bar
        /// under the order number.
        /// </summary>
        private static IElement GenerateInvoiceNumber(OrderReportViewModel model)
        {

            // Title is the buyer-order wording for buyer orders and the plain order wording
            // otherwise, followed by a space before the number.
            Chunk orderInChunk = new Chunk($"{(model.OrderType == OrderType.Buyer ? Localizer.Loc.OrderBuyer : Localizer.Loc.Order)} ", _largeFontBold);
            // The large number is the fiscal number for an RS user when one exists, else the
            // display key; in the fiscal case the display key is still printed in the third cell
            // as the internal number, so both appear.
            Chunk invoiceNumberChunk =
                new Chunk(
                    !string.IsNullOrEmpty(model.FiscalNumber) && CurrentUser.Localization ==
                    SELTATIX.Contracts.Enums.Localization.Code.RS
                        ? model.FiscalNumber
                        : model.AcKeyDisplay,
                    _largeFont);

            var orderNumberTable = new PdfPTable(new[] { 6f, 4f, 5f }) { WidthPercentage = 100 };
            var orderNumberPhrase = new Paragraph();
            orderNumberPhrase.Add(orderInChunk);
            orderNumberPhrase.Add(invoiceNumberChunk);
            var orderNumber = new PdfPCell(orderNumberPhrase)
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 1F,
                PaddingTop = 20,
                PaddingBottom = 8,
            };
            orderNumberTable.AddCell(orderNumber);

            var middleCell = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 1F
            };
            orderNumberTable.AddCell(middleCell);

            if (CurrentUser.Localization == SELTATIX.Contracts.Enums.Localization.Code.RS &&
                !string.IsNullOrEmpty(model.FiscalNumber))
            {
                var invoiceNumberPhrase = new Paragraph();
                invoiceNumberPhrase.Add(new Chunk($"{Localizer.Loc.InvoiceInternalNumber} ", _textFontBold));
                invoiceNumberPhrase.Add(new Chunk(model.AcKeyDisplay, _textFont));

                var invoiceNumber = new PdfPCell(invoiceNumberPhrase)
                {
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    VerticalAlignment = Element.ALIGN_BOTTOM,
                    Border = 0,
                    BorderWidthBottom = 1F,
                    PaddingBottom = 5
                };
                orderNumberTable.AddCell(invoiceNumber);
            }
            else
            {
                orderNumberTable.AddCell(new PdfPCell
                {
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    Border = 0,
                    BorderWidthBottom = 1F,
                    PaddingBottom = 5
                });
            }

            // These three cells complete the second row; only the first one draws a visible
            // border.
            orderNumberTable.AddCell(new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthTop = 6F,
            });

            orderNumberTable.AddCell(new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
            });

            orderNumberTable.AddCell(new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
            });

            return orderNumberTable;
        }

        /// <summary>
        /// Item table with eight columns whose relative widths sum to 18.9, so for example the
        /// Ident column takes 3.5 / 18.9 ≈ 18.5% of the width. Alignment codes 0 and 2 are iText's
        /// left and right, so text columns are left-aligned and numbers right-aligned. An empty
        /// item list prints only the header row.
        /// </summary>
        private static IElement GenerateInvoiceTable(OrderReportViewModel model)
        {
            var table = new PdfPTable(new[] { 3.5f, 4f, 1.7f, 1.3f, 2f, 1.7f, 1.7f, 3f });
            table.WidthPercentage = 100;
            table.SpacingBefore = 20;

            var columnAlignments = new[] { 0, 0, 2, 0, 2, 2, 2, 2 };
            var index = 0;

            var headerRows = new List<string>
            {
                Localizer.Loc.Ident,
                Localizer.Loc.Title,
                Localizer.Loc.Quantity,
                Localizer.Loc.MeasUnit,
                Localizer.Loc.Price,
                Localizer.Loc.RebatePercent,
                Localizer.Loc.VATPercent,
                Localizer.Loc.ValueWithoutTax
            };

            foreach (var item in headerRows)
            {
                // Every header cell except the last gets a right border, drawing vertical
                // separators between header columns only.
                table.AddCell(GenerateInvoiceHeaderCell(item, columnAlignments[index], index != headerRows.Count - 1));
                index++;
            }

            // The counter restarts at 1 so that comparing it with Items.Count marks the last row:
            // with three items the rows count 1, 2, 3 and only row 3 gets the closing bottom
            // border.
            index = 1;
            foreach (var item in model.Items)
            {
                table.AddCell(GenerateInvoiceBodyCell(item.Ident.ToString(), columnAlignments[0], index == model.Items.Count));

                // The name column stacks the item name with optional note and description in the
                // small font; the cell is created with empty text and the stack is added after
                // that empty paragraph.
                Paragraph names = new Paragraph() { MultipliedLeading = _textLeadingSmall };
                names.Add(new Paragraph(item.Name, _textFont) { MultipliedLeading = _textLeadingSmall });
                if (!string.IsNullOrEmpty(item.Note))
                {
                    names.Add(new Paragraph(item.Note, _textFontSmall) { MultipliedLeading = _textLeadingSmall, SpacingBefore = 0 });
                }
                if (!string.IsNullOrEmpty(item.Description))
                {
                    names.Add(new Paragraph(item.Description, _textFontSmall) { MultipliedLeading = _textLeadingSmall, SpacingBefore = 0 });
                }
                var nameCell = GenerateInvoiceBodyCell("", columnAlignments[1], index == model.Items.Count);
                nameCell.AddElement(names);

                table.AddCell(nameCell);

                // The n2 format gives two decimals with group separators from the current culture,
                // for example 1234.5 becomes 1,234.50 under an English culture.
                table.AddCell(GenerateInvoiceBodyCell($"{item.Quantity:n2}", columnAlignments[2], index == model.Items.Count));
                table.AddCell(GenerateInvoiceBodyCell(item.Unit, columnAlignments[3], index == model.Items.Count));
                table.AddCell(GenerateInvoiceBodyCell($"{item.Price:n2}", columnAlignments[4], index == model.Items.Count));
                table.AddCell(GenerateInvoiceBodyCell($"{item.Rabate:n2}", columnAlignments[5], index == model.Items.Count));
                table.AddCell(GenerateInvoiceBodyCell($"{item.VAT:n2}", columnAlignments[6], index == model.Items.Count));
                table.AddCell(GenerateInvoiceBodyCell($"{item.TotalPrice:n2}", columnAlignments[7], index == model.Items.Count));
                index++;
            }

            return table;
        }

        /// <summary>
        /// Totals rows of three cells each in a 10:3:3 table: a blank spacer, a shaded bold label,
        /// and a right-aligned amount. When OrderGetOutSumResponse is present its figures are
        /// printed; otherwise the model's own totals are used.
        /// </summary>
        private static IElement GenerateTotalsTable(OrderReportViewModel model)
        {
            var table = new PdfPTable(new[] { 10f, 3f, 3f })
            {
                WidthPercentage = 100,
                SpacingBefore = 0.8f
            };

            table.AddCell(GenerateTotalsTableCell());
            table.AddCell(GenerateTotalsTableCell(Localizer.Loc.Total, 0, false, true));
            // With a response, Total is Value minus ForPay76aOnly: a Value of 1200 and
            // ForPay76aOnly of 200 print 1,200 − 200 = 1,000.00, and the basis row below then
            // shows 200.00.
            table.AddCell(GenerateTotalsTableCell($"{(model.OrderGetOutSumResponse != null ? model.OrderGetOutSumResponse.Value - model.OrderGetOutSumResponse.ForPay76aOnly : model.TotalAmount):n2}", 2));
            // The basis row appears whenever ForPay76aOnly is zero or more, so a zero amount still
            // prints its row.
            if (model.OrderGetOutSumResponse != null && model.OrderGetOutSumResponse.ForPay76aOnly >= 0)
            {
                table.AddCell(GenerateTotalsTableCell());
                table.AddCell(GenerateTotalsTableCell(Localizer.Loc.BasisODO, 0, false, true));
                table.AddCell(GenerateTotalsTableCell($"{model.OrderGetOutSumResponse.ForPay76aOnly:n2}", 2));
            }
            // Whether the discount row appears depends on model.TotalDiscount, while the printed
            // amount comes from the response's Discount whenever a response exists.
            if (model.TotalDiscount != 0)
            {
                table.AddCell(GenerateTotalsTableCell());
                table.AddCell(GenerateTotalsTableCell(Localizer.Loc.Discount, 0, false, true));
                table.AddCell(GenerateTotalsTableCell($"{(model.OrderGetOutSumResponse != null ? model.OrderGetOutSumResponse.Discount : model.TotalDiscount):n2}", 2));
            }
            table.AddCell(GenerateTotalsTableCell());
            table.AddCell(GenerateTotalsTableCell(Localizer.Loc.VAT, 0, false, true));
            // VAT is the response's Tax, or else the sum of TaxAmount over model.Taxes, or 0 when
            // Taxes is null.
            table.AddCell(GenerateTotalsTableCell($"{(model.OrderGetOutSumResponse != null ? model.OrderGetOutSumResponse.Tax : model.Taxes?.Sum(x => x.TaxAmount) ?? 0):n2}", 2));
            table.AddCell(GenerateTotalsTableCell());
            // The closing row is bordered above and below with 6pt padding; its label switches to
            // the article 76a wording in the same case that shows the basis row, and the currency
            // is appended after it.
            table.AddCell(GenerateTotalsTableCell($"{(model.OrderGetOutSumResponse != null && model.OrderGetOutSumResponse.ForPay76aOnly >= 0 ? Localizer.Loc.ForPayArticle76aReport : Localizer.Loc.ToPay)} {model.Currency}", 0, true, true));
            table.AddCell(GenerateTotalsTableCell($"{(model.OrderGetOutSumResponse != null ? model.OrderGetOutSumResponse.ForPay : model.TotalAmountWithTax):n2}", 2, true));
            return table;
        }

        /// <summary>
        /// Tax breakdown in a 10:3:3:4 table: an uppercased header row, then one row per tax with
        /// name, base, tax and total amount. A null Taxes list leaves only the header; the last row
        /// gets a bottom border using the same 1-based counter as the item table.
        /// </summary>
        private static IElement GenerateTaxRatesTable(OrderReportViewModel model)
        {
            var table = new PdfPTable(new[] { 10f, 3f, 3f, 4f })
            {
                WidthPercentage = 100,
                SpacingBefore = 5
            };

            var columnAlignments = new[] { 0, 2, 2, 2 };
            var index = 0;

            var headerRows = new List<string>();
            headerRows.Add(Localizer.Loc.TaxRates.ToUpperInvariant());
            headerRows.Add(Localizer.Loc.BaseAmountShort);
            headerRows.Add(Localizer.Loc.VAT);
            headerRows.Add(Localizer.Loc.Value);

            foreach (var item in headerRows)
            {
                // Uses the plain header cell, so unlike the item table these headers have no
                // vertical separators.
                table.AddCell(GenerateHeaderCell(item, columnAlignments[index]));
                index++;
            }

            index = 1;
            if (model.Taxes != null)
            {
                foreach (var item in model.Taxes)
                {
                    table.AddCell(GenerateBodyCell(item.TaxName, columnAlignments[0], index == model.Taxes.Count));
                    table.AddCell(GenerateBodyCell($"{item.BaseAmount:n2}", columnAlignments[1], index == model.Taxes.Count));
                    table.AddCell(GenerateBodyCell($"{item.TaxAmount:n2}", columnAlignments[2], index == model.Taxes.Count));
                    table.AddCell(GenerateBodyCell($"{item.PayAmount:n2}", columnAlignments[3], index == model.Taxes.Count));
                    index++;
                }
            }

            return table;
        }

        /// <summary>
        /// Closing notes in a 4:2 table: every note is collected into one paragraph in the left
        /// cell and the right cell stays empty, so notes use about two thirds of the width. Blocks
        /// appear in this order when their data is present: payment method, protection code,
        /// fiscalization code, note, statements, reverse tax, the RS non-fiscal notice, and the
        /// buyer reference.
        /// </summary>
        private static IElement GenerateReferenceData(OrderReportViewModel model)
        {
            var table = new PdfPTable(new[] { 4f, 2f })
            {
                WidthPercentage = 100,
                SpacingBefore = 10
            };

            // The container's own leading is 1pt; each inner paragraph sets its own multiplied
            // leading.
            Paragraph paragraph = new Paragraph(1f);
            if (model.PaymentMethod != null)
            {
                Paragraph payment = new Paragraph();
                payment.SpacingAfter = 10;
                payment.MultipliedLeading = _textLeading;
                payment.Add(new Phrase($"{Localizer.Loc.PaymentMethod}: ", _textFontBold));
                // For an RS user with a fiscal group, the payment text comes from the fiscal-group
                // lookup instead of the payment method name.
                if (CurrentUser.Localization == SELTATIX.Contracts.Enums.Localization.Code.RS && !string.IsNullOrEmpty(model.PaymentMethod.FiscalGroup))
                {
                    payment.Add(new Phrase(PdfHelper.GetFiscalGroupLoc(model.PaymentMethod.FiscalGroup, true), _textFont));
                }	
                else
                {
                    payment.Add(new Phrase($"{model.PaymentMethodName}", _textFont));
                }
                paragraph.Add(payment);

            }

            if (!string.IsNullOrEmpty(model.ProtectionCode) && CurrentUser.Localization == SELTATIX.Contracts.Enums.Localization.Code.RS)
            {
                Paragraph protectionCode = new Paragraph();
                protectionCode.MultipliedLeading = _textLeading;
                protectionCode.Add(new Phrase($"{Localizer.Loc.ProtectionCodeShort}: ", _textFontBold));
                protectionCode.Add(new Phrase($"{model.ProtectionCode}", _textFont));
                paragraph.Add(protectionCode);
            }

            if (!string.IsNullOrEmpty(model.FiscalizationCode) && CurrentUser.Localization == SELTATIX.Contracts.Enums.Localization.Code.RS)
            {
                Paragraph fiscalCode = new Paragraph();
                fiscalCode.SpacingAfter = 10;
                fiscalCode.MultipliedLeading = _textLeading;
                fiscalCode.Add(new Phrase($"{Localizer.Loc.FiscalizationCodeShort}: ", _textFontBold));
                fiscalCode.Add(new Phrase($"{model.FiscalizationCode}", _textFont));
                paragraph.Add(fiscalCode);
            }

            // Whitespace-only notes are skipped, and the note is converted to plain text before
            // printing.
            if (!string.IsNullOrWhiteSpace(model?.Note))
            {
                Paragraph note = new Paragraph();
                note.SpacingAfter = 10;
                note.MultipliedLeading = _textLeading;
                note.Add(new Phrase($"{Localizer.Loc.Note}: ", _textFontBold));
                note.Add(new Phrase($"{PdfHelper.GetNotePlainText(model.Note)}", _textFont));
                paragraph.Add(note);
            }

            // Each statement is its own line; only the last gets 10pt spacing after it, so the
            // block as a whole is separated once from what follows.
            if (model.Statements.Count > 0)
            {
                for (int s = 0; s < model.Statements.Count; s++)
                {
                    Paragraph statement = new Paragraph();
                    if (s == model.Statements.Count - 1)
                    {
                        statement.SpacingAfter = 10;
                    }
                    statement.MultipliedLeading = _textLeading;
                    statement.Add(new Phrase($"{model.Statements[s]}", _textFont));
                    paragraph.Add(statement);
                }

            }

            // The description comes from the first reverse-tax item only, followed by the
            // lowercased position-numbers label and the AnNo values joined with commas; items
            // numbered 2 and 5 end the line with "2, 5)".
            if (model.ReverseTaxItems.Count > 0)
            {
                Paragraph revTax = new Paragraph();
                revTax.SpacingAfter = 10;
                revTax.MultipliedLeading = _textLeading;
                revTax.Add(new Phrase($"{model.ReverseTaxItems.FirstOrDefault().TaxDescription + " (" + Localizer.Loc.PositionNumbers.ToLower()}", _textFont));
                revTax.Add(new Phrase($" {string.Join(", ", model.ReverseTaxItems.Select(s => s.AnNo))})", _textFont));
                paragraph.Add(revTax);
            }

            // For RS users the uppercase not-fiscalized notice is printed whether or not a fiscal
            // number exists.
            if (CurrentUser.Localization == SELTATIX.Contracts.Enums.Localization.Code.RS)
            {
                Paragraph paragraphFisc = new Paragraph();
                paragraphFisc.SpacingAfter = 10;
                paragraphFisc.MultipliedLeading = _textLeading;
                paragraphFisc.Add(new Phrase($"{Localizer.Loc.ThisIsNotFiscalizedInvoice.ToUpper()}", _textFontBold));
                paragraph.Add(paragraphFisc);
            }

            // For buyer orders the reference line is pushed 40pt below the preceding notes.
            if (model.OrderType == OrderType.Buyer)
            {
                Paragraph paragraphOrder = new Paragraph();
                paragraphOrder.SpacingBefore = 40;
                paragraphOrder.MultipliedLeading = _textLeading;
                paragraphOrder.Add(new Phrase($"{Localizer.Loc.WholesalePdfReference} ", _textFont));
                paragraphOrder.Add(new Phrase($"{model.Reference}", _textFont));
                paragraph.Add(paragraphOrder);
            }

            var leftCell = new PdfPCell
            {
                Border = 0

            };
            leftCell.AddElement(paragraph);

            table.AddCell(leftCell);
            var rightCell = new PdfPCell
            {
                Border = 0
            };
            table.AddCell(rightCell);

            return table;
        }

        #region Generic

        /// <summary>
        /// Bold header cell on a light gray background with thin top and bottom rules, vertically
        /// centered and at least 16pt high.
        /// </summary>
        private static PdfPCell GenerateHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT)
        {
            return new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = 0,
                BorderWidthTop = 0.2F,
                BorderWidthBottom = 0.2F,
                BackgroundColor = BaseColor.LightGray,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                MinimumHeight = 16
            };
        }

        /// <summary>
        /// Body cell with an optional 0.2pt bottom rule. Because the text is added with AddElement,
        /// the paragraph's own Alignment is set to the same value as the cell's horizontal
        /// alignment.
        /// </summary>
        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false)
        {
            var cell = new PdfPCell
            {
                Border = 0,
                BorderWidthBottom = borderBottom ? 0.2F : 0F,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                PaddingTop = 1,
                PaddingBottom = 3,

            };

            cell.AddElement(new Paragraph(text, _textFont) { MultipliedLeading = _textLeadingSmall, Alignment = horizontalAlignment });
            return cell;
        }

        /// <summary>
        /// Header cell for the item table, adding a 0.2pt right border when borderRight is true.
        /// </summary>
        private static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT,
            bool borderRight = true)
        {
            PdfPCell cell = GenerateHeaderCell(text, horizontalAlignment);
            cell.BorderWidthRight = borderRight ? 0.2F : 0F;
            return cell;
        }

        private static PdfPCell GenerateInvoiceBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT,
            bool borderBottom = false)
        {
            // Item rows end with 3pt top padding and top alignment, so when the name column wraps
            // onto several lines the other columns stay level with its first line.
            PdfPCell cell = GenerateBodyCell(text, horizontalAlignment, borderBottom);
            cell.PaddingTop = 5;
            cell.PaddingTop = 3;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            return cell;
        }

        /// <summary>
        /// Totals cell in the bold font; called with no arguments it is an empty spacer. A bordered
        /// cell gets 0.2pt top and bottom rules and 6pt vertical padding instead of 3pt, and a
        /// shaded cell gets the light background plus 5pt left padding.
        /// </summary>
        private static PdfPCell GenerateTotalsTableCell(string text = "", int horizontalAlignment = Element.ALIGN_LEFT, bool border = false, bool backgroundShade = false)
        {
            var cell = new PdfPCell(
                new Paragraph(text, _textFontBold))
            {
                Border = 0,
                BorderWidthBottom = border ? 0.2F : 0F,
                BorderWidthTop = border ? 0.2F : 0F,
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

        /// <summary>
        /// An empty string yields a blank 16×16 bitmap so the logo cell still has an image;
        /// otherwise the Base64 text is decoded, and invalid Base64 throws from
        /// Convert.FromBase64String.
        /// </summary>
        private static iTextSharp.text.Image GetLogoImage(string base64)
        {
            if (string.IsNullOrEmpty(base64))
            {
                Bitmap b = new Bitmap(16, 16);
                ImageConverter converter = new ImageConverter();
                return iTextSharp.text.Image.GetInstance((byte[])converter.ConvertTo(b, typeof(byte[])));
            }
            byte[] bytes = Convert.FromBase64String(base64);
            iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(bytes);

            image.SetDpi(300, 300);

            var logoWidth = 300;
            var logoHeight = 120;

            // Images smaller than 300×120 in both dimensions are fit 15pt inside their own size,
            // otherwise into 285×105, keeping the aspect ratio. A 200×100 image fits 185×85 at
            // scale min(0.925, 0.85) = 0.85, giving 170×85; a 600×200 image fits 285×105 at scale
            // 0.475, giving 285×95.
            if (image.Width < logoWidth && image.Height < logoHeight)
            {
                image.ScaleToFit(image.Width - 15, image.Height - 15);
                return image;
            }
            else
            {
                image.ScaleToFit(logoWidth - 15, logoHeight - 15);
                return image;
            }
        }

        /// <summary>
        /// Encodes the text as a 100×100 QR code with no quiet-zone margin, converts it to PNG
        /// bytes, then scales it to fit 85×85 and aligns it to the right.
        /// </summary>
        private static iTextSharp.text.Image GetQRImage(string qrCode)
        {
            var barcode = new ZXing.BarcodeWriter
            {
                Format = ZXing.BarcodeFormat.QR_CODE,
                Options = new ZXing.QrCode.QrCodeEncodingOptions
                {
                    Width = 100,
                    Height = 100,
                    Margin = 0,
                    PureBarcode = true
                }
            };

            var image = iTextSharp.text.Image.GetInstance(ImageHelper.ToBytes(
                new Bitmap(barcode.Write(qrCode)),
                ImageFormat.Png));
            image.ScaleToFit(85, 85);
            image.Alignment = Element.ALIGN_RIGHT;
            return image;
        }

        #endregion
    }
}
