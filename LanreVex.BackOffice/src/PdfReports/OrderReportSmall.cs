/*
 * Builds a narrow, receipt-style PDF of an order with iTextSharp and returns its bytes. Generate
 * takes the page width, font sizes, logo box and margins from the paper size and fills the static
 * font fields. It then stacks the section builders into one borderless cell of a one-column table:
 * logo and parties, order number and dates, item lines, totals, optional tax and discount tables,
 * and a footer. Every section builder and cell helper reads the static fonts, so they only give
 * the intended sizes after Generate has assigned them in the same call. Several sections change
 * with the current user's localization and with the order type.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using SELTATIX.Contracts.Enums;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using static LanreVex_Data.Localizations.Localizer;
using Font = iTextSharp.text.Font;
using Localization = SELTATIX.Contracts.Enums.Localization;
using Image = iTextSharp.text.Image;
using Rectangle = iTextSharp.text.Rectangle;

#endregion

namespace LanreVex.BackOffice.PdfReports
{
    public class OrderReportSmall
    {
        /// <summary>
        /// A near-white gray, 240 on each channel, painted behind the label cells of the totals
        /// table when GenerateTotalsTableCell is asked for a shaded background.
        /// </summary>
        static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);

        /// <summary>
        /// Multiplied leading for normal text, so line spacing is 1.3 times the font size; the
        /// small variant keeps lines at exactly the font size for dense table rows.
        /// </summary>
        static float _textLeading = 1.3f;
        static float _textLeadingSmall = 1f;

        /// <summary>
        /// The font fields are static and every Generate call sets them again from that call's
        /// paper size; the helpers below read them directly instead of taking fonts as parameters.
        /// </summary>
        static Font _textFont;
        static Font _textFontBold;
        static Font _textFontSmall;
        
        static Font _textMediumFont;
        static Font _textMediumFontBold;
        
        static Font _largeFont;
        static Font _largeFontBold;

        /// <summary>
        /// Returns null for a null model, otherwise the complete PDF bytes. Only "printer_80" picks
        /// the 72 mm layout; any other paperSize, null included, gets the 57 mm defaults.
        /// </summary>
        public static byte[] Generate(OrderReportViewModel model, PaSysParams paSysParam, string paperSize)
        {
            if (model == null)
                return null;

            using (var stream = new MemoryStream())
            {
                int docWidthMM = 0, logoWidth = 0, logoHeight = 0, marginXY = 0;
                float titleSize = 0, textSize = 0, textMediumSize = 0;
                // For example, "printer_80" gives 72 mm width, a 10 pt title, 7.5 pt text, 8.7 pt
                // medium text, a 170×100 logo box and 18 pt side margins; any other value gives 57
                // mm, 8/6.9/8.3 pt, 130×90 and 13 pt.
                switch (paperSize)
                {
                    case "printer_80":
                        docWidthMM = 72;
                        titleSize = 10f;
                        textSize = 7.5f;
                        textMediumSize = 8.7f;
                        logoWidth = 170;
                        logoHeight = 100;
                        marginXY = 18;
                        break;
                    default:
                        docWidthMM = 57;
                        titleSize = 8f;
                        textSize = 6.9f;
                        textMediumSize = 8.3f;
                        logoWidth = 130;
                        logoHeight = 90;
                        marginXY = 13;
                        break;
                }

                // Page height is fixed at 230 mm for both layouts; only the width follows the
                // paper size.
                var document = new Document(new Rectangle(Utilities.MillimetersToPoints(docWidthMM), Utilities.MillimetersToPoints(230)));
                // here 2 is the PDF document page margin
                document.SetMargins(marginXY , marginXY , 2, 0);
                // The writer has to be bound to the document before Open so that added content
                // goes into the memory stream.
                var writer = PdfWriter.GetInstance(document, stream);

                // The fonts must be assigned before any section builder below runs, since those
                // builders read the static fields; _textFontSmall stays at 6.5 pt for both paper
                // sizes.
                _textFont = FontHelper.GetUnicodeFont(textSize);
                _textFontBold = FontHelper.GetUnicodeFont(textSize, Font.BOLD);
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f);
                _textMediumFont = FontHelper.GetUnicodeFont(textMediumSize);
                _textMediumFontBold = FontHelper.GetUnicodeFont(textMediumSize, Font.BOLD);
                _largeFont = FontHelper.GetUnicodeFont(titleSize);
                _largeFontBold = FontHelper.GetUnicodeFont(titleSize, Font.BOLD);

                // Keeps the memory stream open when the document is closed, so its buffer can
                // still be read afterwards.
                writer.CloseStream = false;
                document.Open();

                // All sections go into one full-width cell of a single-column table, so they share
                // the inner width left by the side margins.
                var mainPContent = new PdfPTable(1)
                {
                    WidthPercentage = 100f
                };

                var backColorContent = new PdfPCell
                {
                    Border = 0
                };

                // Section order here is the print order. The tax table is added only when the
                // total tax is non-zero, and the discount table only when the total discount is
                // non-zero, listing just the items whose Rabate is non-zero.
                backColorContent.AddElement(GenerateInvoiceTopInfo(model, paSysParam, logoWidth, logoHeight));
                backColorContent.AddElement(GenerateInvoiceNumber(model));
                backColorContent.AddElement(GenerateInvoiceTable(model));
                backColorContent.AddElement(GenerateTotalsTable(model));
                if ((model.TotalTax != 0))
                {
                    backColorContent.AddElement(GenerateTaxRatesTable(model));
                }

                if (model.TotalDiscount != 0)
                {
                    backColorContent.AddElement(GenerateDiscountTable(model.Items.Where(x => x.Rabate != 0).ToList()));
                }

                backColorContent.AddElement(GenerateFooterData(model, paSysParam));
                mainPContent.AddCell(backColorContent);
                document.Add(mainPContent);
                // Closing the document finishes writing the PDF into the stream, so ToArray has to
                // come after this step.
                document.Close();

                byte[] content = stream.ToArray();
                stream.Position = 0;
                stream.Dispose();
                writer.Close();
                return content;
            }
        }
        
        /// <summary>
        /// Builds the header: a centred logo row, a row with company print text A and, only when
        /// the order has a consignee, a title row with a thin bottom rule followed by the consignee
        /// details.
        /// </summary>
        static iTextSharp.text.IElement GenerateInvoiceTopInfo(OrderReportViewModel model, PaSysParams sysParam, int logoWidth, int logoHeight)
        {
            PdfPTable topInfo = new PdfPTable(1) { WidthPercentage = 100f };
            // HorizontalAlignment 1 centres the logo. GetLogoImage returns a small placeholder
            // image when no logo is stored, so this row is always present.
            topInfo.AddCell(new PdfPCell(GetLogoImage(sysParam.CompanyLogo, logoWidth, logoHeight))
                            { HorizontalAlignment = 1, Border = 0, PaddingBottom = 10f });
            var companyCell = new PdfPCell { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0 };
            var companyInfo = new Paragraph();

            companyInfo.Add(new Paragraph(sysParam.AcCompanyPrtTextA, _textFont) { MultipliedLeading = _textLeading, SpacingAfter = 0});
            companyCell.AddElement(companyInfo);
            topInfo.AddCell(companyCell);

            if (model.Consignee != null)
            {
                var consigneeTitleCell = new PdfPCell
                                        {
                                            HorizontalAlignment = Element.ALIGN_LEFT,
                                            Border = 0,
                                            BorderWidthBottom = 0.01f,
                                            PaddingTop = 5
                                        };
                // The label is the orderer caption for Buyer orders and the supplier caption for
                // every other order type.
                consigneeTitleCell.AddElement(
                    new Paragraph(model.Consignee != null
                            ? (model.OrderType == OrderType.Buyer ? Loc.Orderer : Loc.Supplier)
                            : " ", _textFontBold));
                topInfo.AddCell(consigneeTitleCell);

                var consigneeCell = new PdfPCell { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0 };
                consigneeCell.AddElement(new Paragraph(model.ConsigneeInfo,_textFont) { MultipliedLeading = _textLeading });
                topInfo.AddCell(consigneeCell);
            }

            return topInfo;
        }

        /// <summary>
        /// Writes the order title and number, then the info fields as rows of a one-column table.
        /// Under the BG localization with a non-empty fiscal number, that number becomes the main
        /// number, and the internal key moves into an extra info row together with the issue time.
        /// Otherwise AcKeyDisplay is the main number.
        /// </summary>
        static IElement GenerateInvoiceNumber(OrderReportViewModel model)
        {
            var title = new Chunk((model.OrderType == OrderType.Buyer ? Loc.OrderBuyer : Loc.Order) + " ", _largeFontBold);
            var number = new Chunk(!string.IsNullOrEmpty(model.FiscalNumber) && CurrentUser.Localization == Localization.Code.BG ? model.FiscalNumber : model.AcKeyDisplay, _largeFont);
            var topInfo = new PdfPTable(1) { WidthPercentage = 100f };
            var titleCell = new PdfPCell(new Paragraph{title, number}) { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0, PaddingTop = 20, PaddingBottom = 4 };
   

            topInfo.AddCell(titleCell);

            var emptyCell = new PdfPCell { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0 };
            topInfo.AddCell(emptyCell);

            // This cell has no content; its only visible part is a 4 pt top border below the title
            // cells.
            topInfo.AddCell(new PdfPCell { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0, BorderWidthTop = 4f });

     
            if (CurrentUser.Localization == Localization.Code.BG && !string.IsNullOrEmpty(model.FiscalNumber))
            {
                // Two entries fill exactly one cell of two paragraphs in GenerateInvoiceDataTable.
                // An unset FiscalDate passes a null value, because ?. yields null before ToString
                // is reached.
                var fiscalInfoData = new List<PdfCellModel>
                    {
                        new PdfCellModel { Text = Loc.InvoiceInternalNumber, Value = model.AcKeyDisplay },
                        new PdfCellModel { Text = Loc.TimeOfIssue, Value = model.FiscalDate?.ToString(Loc.DateTimeFormat) }
                    };

                topInfo = GenerateInvoiceDataTable(fiscalInfoData, topInfo, 2);
            }

            // Four entries at two per cell give two rows: date with delivery deadline, then
            // delivery with clerk.
            var infoList = new List<PdfCellModel>
                {
                    new PdfCellModel { Text = Loc.Date, Value = model.Date?.ToString(Loc.DateFormat) },
                    new PdfCellModel { Text = Loc.DeliveryDeadline, Value = model.DeliveryDeadline?.ToString(Loc.DateFormat) },
                    new PdfCellModel { Text = Loc.Delivery, Value = model.Delivery },
                    new PdfCellModel { Text = Loc.Clerk, Value = model.Clerk }
                };

            topInfo = GenerateInvoiceDataTable(infoList, topInfo, 2);

            return topInfo;
        }

        /// <summary>
        /// Item table with relative widths 5.5:3:3, so the description column takes about 48% of
        /// the width (5.5 of 11.5). Headers get a right border except the last one. Only the last
        /// row gets a bottom border, found by comparing the 1-based counter with Items.Count.
        /// </summary>
        static IElement GenerateInvoiceTable(OrderReportViewModel model)
        {
            var tableData = new PdfPTable(new float[] { 5.5F, 3F, 3F }) { WidthPercentage = 100f, SpacingBefore = (15) };
            int[] alignment = { Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };
            int count = 0;
            var headerItems = new List<string>
                            {
                                Loc.Quantity + " " + Loc.MeasUnit,
                                Loc.Price,
                                Loc.Value
                            };

            foreach (var header in headerItems)
            {
                tableData.AddCell(GenerateInvoiceHeaderCell(header, alignment[count], count != (headerItems.Count - 1)));
                count++;
            }

            count = 1;

            // Each row's first cell holds the item identifier, the quantity with two decimals and
            // the unit (2.5 with unit kg prints "2.50 kg" in a culture that uses a decimal point),
            // then the note and the description in the 6.5 pt font when they are non-empty.
            foreach (var item in model.Items)
            {
                var itemPar = new Paragraph { MultipliedLeading = _textLeadingSmall };
                itemPar.Add(new Paragraph(
                    item.Ident + "\n" + $"{item.Quantity:n2}" + " " + item.Unit,
                    _textFont) { MultipliedLeading = _textLeadingSmall });

                if (!string.IsNullOrEmpty(item.Note))
                {
                    itemPar.Add(new Paragraph(item.Note, _textFontSmall) { MultipliedLeading = _textLeadingSmall, SpacingBefore = 0 });
                }

                if (!string.IsNullOrEmpty(item.Description))
                {
                    itemPar.Add(new Paragraph(item.Description, _textFontSmall) { MultipliedLeading = _textLeadingSmall, SpacingBefore = 0 });
                }
                // The cell is created with empty text, so its own empty paragraph comes first and
                // itemPar is added below it.
                var cell1 = GenerateInvoiceBodyCell("", alignment[0], count == model.Items.Count);
                cell1.AddElement(itemPar);

                tableData.AddCell(cell1);
                // Price and line total use the medium font, which is larger than the item text in
                // both layouts.
                tableData.AddCell(
                    GenerateInvoiceBodyCell($"{item.Price:n2}", alignment[1], count == model.Items.Count, _textMediumFont));
                tableData.AddCell(
                    GenerateInvoiceBodyCell($"{item.TotalPrice:n2}", alignment[2], count == model.Items.Count, _textMediumFont));
                count++;
            }

            return tableData;
        }

        /// <summary>
        /// Two-column totals. When OrderGetOutSumResponse is present, its figures are printed in
        /// place of the model's own totals; otherwise TotalAmount, TotalDiscount, the sum of Taxes
        /// and TotalAmountWithTax are used.
        /// </summary>
        static IElement GenerateTotalsTable(OrderReportViewModel model)
        {
            var tableData = new PdfPTable(2) { WidthPercentage = 100f, SpacingBefore = 0.8F };
            tableData.AddCell(GenerateTotalsTableCell(Loc.Total, Element.ALIGN_LEFT, false, true));
            // With a response, the first total is Value minus ForPay76aOnly: for example, Value
            // 100 with ForPay76aOnly 20 prints 80.00.
            tableData.AddCell(
                GenerateTotalsTableCell($"{(model.OrderGetOutSumResponse != null ? model.OrderGetOutSumResponse.Value - model.OrderGetOutSumResponse.ForPay76aOnly : model.TotalAmount):n2}",
                                        Element.ALIGN_RIGHT));
            // The article 76a basis row appears for any non-negative ForPay76aOnly, zero included,
            // and the same test switches the label of the final row.
            if (model.OrderGetOutSumResponse != null && model.OrderGetOutSumResponse.ForPay76aOnly >= 0)
            {
                tableData.AddCell(GenerateTotalsTableCell(Loc.BasisODO, Element.ALIGN_LEFT, false, true));
                tableData.AddCell(GenerateTotalsTableCell($"{model.OrderGetOutSumResponse.ForPay76aOnly:n2}", Element.ALIGN_RIGHT));
            }
            // Generate uses != 0 for the discount table, but this row needs a positive
            // TotalDiscount; the printed value comes from the response's Discount when a response
            // is present.
            if (model.TotalDiscount > 0)
            {
                tableData.AddCell(GenerateTotalsTableCell(Loc.Discount, Element.ALIGN_LEFT, false, true));
                tableData.AddCell(
                    GenerateTotalsTableCell($"{(model.OrderGetOutSumResponse != null ? model.OrderGetOutSumResponse.Discount : model.TotalDiscount):n2}",
                                            Element.ALIGN_RIGHT));
            }
            // Same positive test on TotalTax. Without a response, the VAT figure is summed from
            // the per-rate TaxAmount values rather than read from TotalTax.
            if (model.TotalTax > 0)
            {
                tableData.AddCell(GenerateTotalsTableCell(Loc.VAT, Element.ALIGN_LEFT, false, true));
                tableData.AddCell(
                    GenerateTotalsTableCell($"{(model.OrderGetOutSumResponse != null ? model.OrderGetOutSumResponse.Tax : model.Taxes.Sum(x => x.TaxAmount)):n2}",
                                            Element.ALIGN_RIGHT));
            }

            // The closing row has rules on both cells and a shaded label, and the label ends with
            // model.Currency after a space.
            tableData.AddCell(GenerateTotalsTableCell((model.OrderGetOutSumResponse != null && model.OrderGetOutSumResponse.ForPay76aOnly >= 0 ?Loc.ForPayArticle76aReport : Loc.ToPay)+ " " + model.Currency, Element.ALIGN_LEFT, true, true));
            tableData.AddCell(
                GenerateTotalsTableCell($"{(model.OrderGetOutSumResponse != null ? model.OrderGetOutSumResponse.ForPay : model.TotalAmountWithTax):n2}",
                                        Element.ALIGN_RIGHT, true, false));
            return tableData;
        }

        /// <summary>
        /// Per-rate VAT breakdown at widths 5:3:3, with one row per entry in Taxes. The rate prints
        /// with two decimals and a percent sign, so 20 becomes "20.00%". Headers come straight from
        /// GenerateHeaderCell, so unlike the item table they have no right borders.
        /// </summary>
        static IElement GenerateTaxRatesTable(OrderReportViewModel model)
        {
            var tableData = new PdfPTable(new float[] { 5F, 3F, 3F }) { WidthPercentage = 100f, SpacingBefore = (3) };
            int[] alignment = { Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };
            int count = 0;
            var headerItems = new List<string>
                                {
                                    Loc.Tax.ToUpperInvariant(), Loc.BaseAmountShort,
                                    Loc.VAT
                                };

            foreach (var header in headerItems)
            {
                tableData.AddCell(GenerateHeaderCell(header, alignment[count]));
                count++;
            }

            count = 1;

            foreach (var item in model.Taxes)
            {
                tableData.AddCell(
                    GenerateBodyCell($"{item.TaxValue:n2}" + "%", alignment[0], count == model.Taxes.Count));
                tableData.AddCell(
                    GenerateBodyCell($"{item.BaseAmount:n2}", alignment[1], count == model.Taxes.Count, _textMediumFont));
                tableData.AddCell(
                    GenerateBodyCell($"{item.TaxAmount:n2}", alignment[2], count == model.Taxes.Count, _textMediumFont));

                count++;
            }

            return tableData;
        }

        /// <summary>
        /// Lists the given items by Name with their Rabate in a 6.5:3 two-column table. The last
        /// row gets a bottom rule, as in the item table. Rabate is printed through ToString with no
        /// format string, unlike the two-decimal amounts elsewhere.
        /// </summary>
        static IElement GenerateDiscountTable(List<InvoiceItemDataViewModel> items)
        {
            var tableData = new PdfPTable(new float[] { 6.5F, 3F }) { WidthPercentage = 100f, SpacingBefore = 5 };
            int[] alignment = { Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };
            int count = 0;
            var headerItems = new List<string>
                                {
                                    Loc.DiscountSpecification,
                                    Loc.Discount
                                };

            foreach (var header in headerItems)
            {
                tableData.AddCell(GenerateInvoiceHeaderCell(header, alignment[count], count != (headerItems.Count - 1)));
                count++;
            }

            count = 1;

            foreach (var item in items)
            {
                tableData.AddCell(
                    GenerateInvoiceBodyCell(item.Name, alignment[0], count == items.Count));
                tableData.AddCell
                    (GenerateInvoiceBodyCell($"{item.Rabate.ToString()}" + "%", alignment[1],
                                             count == items.Count, _textMediumFont));

                count++;
            }

            return tableData;
        }

        /// <summary>
        /// Collects the footer paragraphs into one borderless cell in a fixed order: BG-only
        /// protection and fiscalization codes, payment method, note, statements, reverse-tax line,
        /// the BG-only non-fiscal notice and, for Buyer orders, the wholesale reference. A spacer
        /// row and the centred company print text B follow as their own rows.
        /// </summary>
        static IElement GenerateFooterData(OrderReportViewModel model, PaSysParams paSysParam)
        {
            var mainContent = new PdfPTable(1) { WidthPercentage = 100f };
            var infoContent = new Paragraph(1f);

            if (!string.IsNullOrEmpty(model.ProtectionCode) && CurrentUser.Localization == Localization.Code.BG)
            {
                var protectionCode = new Paragraph
                {
                    MultipliedLeading = _textLeading
                };
                protectionCode.Add(new Phrase($"{Loc.ProtectionCodeShort}: ", _textFontBold));
                protectionCode.Add(new Phrase($"{model.ProtectionCode}", _textFont));
                infoContent.Add(protectionCode);

            }

            if (!string.IsNullOrEmpty(model.FiscalizationCode) && CurrentUser.Localization == Localization.Code.BG)
            {
                var fiscalizationCode = new Paragraph
                {
                    MultipliedLeading = _textLeading,
                    SpacingAfter = 10F
                };
                fiscalizationCode.Add(new Phrase($"{Loc.FiscalizationCodeShort}: ", _textFontBold));
                fiscalizationCode.Add(new Phrase($"{model.FiscalizationCode}", _textFont));
                infoContent.Add(fiscalizationCode);
            }

            if (model.PaymentMethod != null)
            {
                var paymentMethod = new Paragraph
                {
                    SpacingAfter = 10F,
                    MultipliedLeading = _textLeading
                };
                paymentMethod.Add(new Phrase($"{Loc.PaymentMethod}: ", _textFontBold));

                // Under the BG localization, a payment method with a fiscal group prints the group
                // name from PdfHelper instead of PaymentMethodName.
                if (CurrentUser.Localization == Localization.Code.BG && !string.IsNullOrEmpty(model.PaymentMethod.FiscalGroup))
                {
                    paymentMethod.Add(new Phrase($"{PdfHelper.GetFiscalGroupLoc(model.PaymentMethod.FiscalGroup, true)}", _textFont));
                }
                else
                {
                    paymentMethod.Add(new Phrase($"{model.PaymentMethodName}", _textFont));
                }

                infoContent.Add(paymentMethod);

            }

            if (!string.IsNullOrEmpty(model.Note))
            {
                var note = new Paragraph
                {
                    MultipliedLeading = _textLeading, SpacingAfter = 10
                };
                note.Add(new Phrase($"{PdfHelper.GetNotePlainText(model.Note)}", _textFont));
                infoContent.Add(note);
            }

            // Statements and ReverseTaxItems are read for Count without a null check, so the model
            // has to supply them as lists, which may be empty.
            if (model.Statements.Count > 0)
            {
                for (int i = 0; i < model.Statements.Count; i++)
                {
                    var st = new Paragraph();

                    // Only the last statement gets 10 pt of space after it, so the statements
                    // print as one block.
                    if (i == model.Statements.Count - 1)
                    {
                        st.SpacingAfter = 10;
                    }

                    st.MultipliedLeading = _textLeading;
                    st.Add(new Phrase($"{model.Statements[i]}", _textFont));
                    infoContent.Add(st);
                }
            }

            // One paragraph covers all reverse-tax items: the first item's TaxDescription, the
            // lowercased position-numbers caption and every AnNo joined by commas. Items with AnNo
            // 1 and 3 end the line with " 1, 3)".
            if (model.ReverseTaxItems.Count > 0)
            {
                var rtax = new Paragraph
                {
                    SpacingAfter = 10, MultipliedLeading = _textLeading
                };
                rtax.Add(
                    new Phrase(
                        $"{model.ReverseTaxItems.FirstOrDefault()?.TaxDescription} ({Loc.PositionNumbers.ToLower()}",
                        _textFont));
                rtax.Add(new Phrase($" {string.Join(", ", model.ReverseTaxItems.Select(s => s.AnNo))})", _textFont));
                infoContent.Add(rtax);
            }

            // Under the BG localization, every order carries the uppercase not-fiscalized notice,
            // whether or not a fiscal number is set.
            if (CurrentUser.Localization == Localization.Code.BG)
            {
                var notFiscalizedInvoice = new Paragraph
                {
                    SpacingAfter = 10, MultipliedLeading = _textLeading
                };
                notFiscalizedInvoice.Add(new Phrase($"{Loc.ThisIsNotFiscalizedInvoice.ToUpper()}", _textFontBold));
                infoContent.Add(notFiscalizedInvoice);
            }

            if (model.OrderType == OrderType.Buyer)
            {
                var wPRef = new Paragraph
                {
                    SpacingBefore = 20,
                    MultipliedLeading = _textLeading
                };
                wPRef.Add(new Phrase($"{Loc.WholesalePdfReference} ", _textFont));
                wPRef.Add(new Phrase($"{model.Reference}", _textFont));
                infoContent.Add(wPRef);
            }

            var mainContentCell = new PdfPCell
            {
                Border = 0
            };
            mainContentCell.AddElement(infoContent);
            mainContent.AddCell(mainContentCell);

            // Spacer row between the footer text and company print text B.
            var emptyCell = new PdfPCell
            {
                Border = 0,
                PaddingTop = 10
            };
            mainContent.AddCell(emptyCell);
            mainContent.AddCell(
                new PdfPCell(new Paragraph(paSysParam.AcCompanyPrtTextB, _textFontSmall) { MultipliedLeading = _textLeading, Alignment = Element.ALIGN_CENTER })
                {
                    Border = 0 , PaddingTop = 10, HorizontalAlignment = Element.ALIGN_CENTER});

            return mainContent;
        }

        /// <summary>
        /// Bold header cell on light gray with 0.2 pt top and bottom rules and a height of at least
        /// 16 pt; GenerateInvoiceHeaderCell adds a right border on top of this where needed.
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
        /// Body cell whose only possible rule is at the bottom; a null font means _textFont. The
        /// paragraph repeats the alignment because content added with AddElement uses its own
        /// alignment, not the cell's.
        /// </summary>
        static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            var cell = new PdfPCell
            {
                Border = 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                PaddingTop = 1,
                PaddingBottom = 3,
                BorderWidthBottom = borderBottom ? 0.2f : 0
            };
            cell.AddElement(new Paragraph(text, font == null ? _textFont : font) { MultipliedLeading = _textLeadingSmall, Alignment = horizontalAlignment });

            return cell;
        }

        static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT,
                                                  bool borderRight = true)
        {
            var cell = GenerateHeaderCell(text, horizontalAlignment);
            cell.BorderWidthRight = borderRight ? 0.2f : 0;
            return cell;
        }

        /// <summary>
        /// Variant for the item and discount tables. It is top-aligned, so a tall first cell and
        /// the shorter price cells start on the same line. Top padding ends at 3 because the second
        /// assignment replaces the 5.
        /// </summary>
        static PdfPCell GenerateInvoiceBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT,
                                                bool borderBottom = false, Font font = null)
        {
            var cell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);

            cell.PaddingTop = 5;
            cell.PaddingTop = 3;
            cell.VerticalAlignment = Element.ALIGN_TOP;

            return cell;
        }

        /// <summary>
        /// Bold title, a space, then the value in the normal font, all in one paragraph.
        /// </summary>
        static IElement GenerateInvoiceDataParagraph(string title, string data = null)
        {
            var par = new Paragraph {MultipliedLeading = _textLeading};
            par.Add(new Chunk(title + " ", _textFontBold));
            par.Add(new Chunk(data, _textFont));
            return par;
        }

        /// <summary>
        /// Font choice: shaded cells use the bold text font, unshaded cells with a border the bold
        /// medium font, and plain cells the regular medium font. With border true, the cell gets
        /// 0.2 pt top and bottom rules and its padding grows from 3 to 6 pt. In the totals table
        /// labels are shaded and values are not, so only the final value is bold medium.
        /// </summary>
        static PdfPCell GenerateTotalsTableCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool border = false,
                                                bool backgroundShade = false)
        {
            var cell = new PdfPCell(new Paragraph(text, backgroundShade ? _textFontBold : border ? _textMediumFontBold : _textMediumFont))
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
        /// An empty string yields a 16×16 bitmap turned into image bytes, so the header row still
        /// has an image. Otherwise the Base64 text is decoded, which throws FormatException for
        /// invalid input, and the image is set to 300 dpi before scaling.
        /// </summary>
        static Image GetLogoImage(string base64, int maxWidth, int maxHeight)
        {
            //Set white image as placeholder
            if (string.IsNullOrEmpty(base64)) return Image.GetInstance((byte[])new ImageConverter().ConvertTo(new Bitmap(16, 16), typeof(byte[])));

            var img = Image.GetInstance(Convert.FromBase64String(base64));
            img.SetDpi(300, 300);

            // ScaleToFit keeps the aspect ratio. An image smaller than the box in both directions
            // is fitted 15 below its own size, so 120×60 must fit 105×45 and becomes 90×45. Any
            // other image is fitted into maxWidth−15 by maxHeight−15, which is 155×85 for the 80
            // mm layout.
            if (img.Width < maxWidth && img.Height < maxHeight)
            {
                img.ScaleToFit(img.Width - 15, img.Height - 15);

                return img;
            }

            img.ScaleToFit(maxWidth - 15, maxHeight - 15);
            return img;
        }

        /// <summary>
        /// Packs the data paragraphs into cells of itemsInCell entries each, appends every full
        /// cell to the table it was given and returns that same table. A cell is appended only once
        /// it holds itemsInCell entries: with two per cell, five entries give two cells, and the
        /// fifth paragraph stays in a cell that is not added.
        /// </summary>
        static PdfPTable GenerateInvoiceDataTable(List<PdfCellModel> data, PdfPTable table, int itemsInCell)
        {
            PdfPCell cell = CreatePdfCell();
            int counter = 0;

            foreach (var item in data)
            {
                cell.AddElement(GenerateInvoiceDataParagraph(item.Text, item.Value));
                counter++;
                if (counter == itemsInCell)
                {
                    table.AddCell(cell);
                    cell = CreatePdfCell();
                    counter = 0;
                }
            }

            return table;
        }

        /// <summary>
        /// Borderless, left-aligned empty cell that holds one group of info paragraphs.
        /// </summary>
        static PdfPCell CreatePdfCell()
        {
            return new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };
        }
    }
}
