/*
 * Builds a receipt-style invoice PDF in memory with iTextSharp and returns its bytes. Generate is
 * the only public entry point. It sets per-thread fonts and the latest advance payments, then adds
 * sections top to bottom: a note, a banner, company and buyer details with a QR code, a
 * document-type line, items, taxes, payments, an optional signature line and closing notes. Each
 * section comes from a private builder that reads those per-thread fields, so the builders only
 * work after Generate has set them on the same thread.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using Loc = LanreVex_Data.Localizations.Localizer.Loc;

namespace LanreVex.BackOffice.PdfReports
{
    /// <summary>
    /// Stateless apart from the per-thread fields, so one thread can render one invoice at a time
    /// while other threads render their own.
    /// </summary>
    public class CashRegisterInvoiceRSNew
    {
        /// <summary>
        /// Declared but not read by any method here.
        /// </summary>
        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        /// <summary>
        /// Multiplied leading for the label and value paragraphs in the company, buyer and
        /// reference blocks; 1.3 spaces lines at 1.3 times the font size.
        /// </summary>
        private static float _textLeading = 1.3f;
        /// <summary>
        /// Leading of 1 for the paragraphs inside item, tax and payment cells, which keeps those
        /// rows compact.
        /// </summary>
        private static float _textLeadingSmall = 1f;

        /// <summary>
        /// Every builder reads these fonts instead of taking them as parameters. Generate assigns
        /// them before any builder runs; a builder called first on a fresh thread would see null
        /// fonts.
        /// </summary>
        [ThreadStatic]
        private static Font _textFont;
        [ThreadStatic]
        private static Font _textFontBold;
        [ThreadStatic]
        private static Font _textFontSmall;
        [ThreadStatic]
        private static Font _largeFont;
        [ThreadStatic]
        private static Font _largeFontBold;

        /// <summary>
        /// Per-thread state set at the start of Generate. Each thread keeps its own advance
        /// payments, and the fonts above are kept per thread as well.
        /// </summary>
        [ThreadStatic]
        private static InvoiceAdvancePaymentMethodDataViewModel _lastPositiveAdvPay = null;
        /// <summary>
        /// Latest advance-payment entry of type "G". When it is set, an original invoice
        /// (CopyNumber 0) shows its code and time in the reference block.
        /// </summary>
        [ThreadStatic]
        private static InvoiceAdvancePaymentMethodDataViewModel _lastNegativeAdvPay = null;

        /// <summary>
        /// Returns null for a null model, otherwise the finished PDF bytes. isPreview passes an
        /// upper-cased preview label to the page event; isVATObligee is not read in this method.
        /// </summary>
        public static byte[] Generate(InvoiceReportViewModel model, bool isVATObligee, bool isPreview)
        {
            if (model == null)
            {
                return null;
            }

            using (var msStream = new MemoryStream())
            {
                Document document = new Document();

                // Margins in points, in left, right, top, bottom order.
                document.SetMargins(32, 32, 22, 22);

                PdfWriter write = PdfWriter.GetInstance(document, msStream);
                // The page event receives the preview label, or null when isPreview is false.
                write.PageEvent = new InvoiceWiterEvents(isPreview ? Loc.Preview.ToUpper() : null, true);

                // The fonts are set again on every call, so a thread that rendered an earlier
                // invoice still gets fresh instances here.
                _textFont = FontHelper.GetUnicodeFont(8);
                _textFontSmall = FontHelper.GetTimesNewRomanFont(7);
                _textFontBold = FontHelper.GetUnicodeFont(7, Font.BOLD);
                _largeFont = FontHelper.GetUnicodeFont(14);
                _largeFontBold = FontHelper.GetUnicodeFont(14, Font.BOLD);

                // Both advance fields are reset on every call, so values left on this thread by an
                // earlier invoice cannot carry into this one.
                if (model.MoveAdvancePayment != null 
                    && model.MoveAdvancePayment.Count() > 0)
                {
                    // Last(predicate) throws when nothing matches, so Any guards it. With entries
                    // A1, G1, A2 the positive field becomes A2 and the negative one G1.
                    _lastPositiveAdvPay = model.MoveAdvancePayment.Any(x => x.Type == "A") ? model.MoveAdvancePayment.Last(x => x.Type == "A") : null;
                    _lastNegativeAdvPay = model.MoveAdvancePayment.Any(x => x.Type == "G") ? model.MoveAdvancePayment.Last(x => x.Type == "G") : null;
                }
                else
                {
                    _lastPositiveAdvPay = null;
                    _lastNegativeAdvPay = null;
                }

                // Stops the writer from closing the MemoryStream when the document closes, so the
                // stream can still be read afterwards.
                write.CloseStream = false;

                document.Open();

                // The document-type note comes first, in the small Times font, above the title
                // banner.
                document.Add(new Paragraph(new Chunk(model.DocTypeNote, _textFontSmall)));

                //INVOICE TITLE
                document.Add(CreateTitleParagraph(model));

                //INVOICE TOP COMPANY INFO
                document.Add(GenerateInvoiceTopInfo(model));

                //INVOICE TYPE
                document.Add(new Paragraph(new Chunk(GetInvoiceTypeText(model.InvoiceDocumentType, model.IsRefundRelatedDocCancel), _textFont))
                {
                    Alignment = Element.ALIGN_CENTER,
                    SpacingBefore = 10,
                    SpacingAfter = 10
                });

                //INVOICE TABLE [ITEMS]
                document.Add(GenerateInvoiceTable(model));

                //TAX RATES - END TABLE
                document.Add(GenerateTaxDataTable(model));

                //PAYMENTS METHODS
                document.Add(GeneratePaymentsTable(model));

                // The buyer signature block is added only to copies (CopyNumber above 0) that link
                // to a cancellation or a refund through a key, a related document number or a
                // related date.
                if (model.CopyNumber > 0 && (!string.IsNullOrEmpty(model.CancelationLinkAcKey) || !string.IsNullOrEmpty(model.RefundRelatedDoc) || model.RefundRelatedDocDate != null))
                {
                    document.Add(GenerateSignature());
                }

                // The same banner builder runs again with isLast set, which closes fiscal
                // documents with the end-of-invoice text.
                document.Add(CreateTitleParagraph(model, true));

                if (_lastPositiveAdvPay!=null)
                {
                    // When SDCTime is null, the line ends with the code and a trailing space.
                    document.Add(new Paragraph(new Chunk(Loc.LastDownPaymentInvoice_C + ": " + _lastPositiveAdvPay.FiscalizationCode + " " + _lastPositiveAdvPay.SDCTime?.ToString(Loc.DateFormat), _textFontSmall)));
                }

                document.Add(new Paragraph(new Chunk(model.DefaultNote, _textFontSmall)));

                // "N" also puts the "00: " prefix on each item name in GenerateInvoiceTable.
                if (model.SpecPayment == "N")
                {
                    document.Add(new Paragraph(new Chunk(Loc.TrafficFreeOfCharge_C, _textFontSmall)));
                }

                // Closing the document writes the rest of the PDF, so the bytes must be read after
                // this call and not before.
                document.Close();

                byte[] bytes = msStream.ToArray();
                msStream.Position = 0;
                msStream.Dispose();

                write.Close();

                return bytes;
            }
        }

        /// <summary>
        /// Returns a two-column borderless table. The left column lists company and fiscal fields.
        /// The right column nests a second table with buyer fields, an optional notice, the QR code
        /// and a reference block that spans both of its columns.
        /// </summary>
        private static IElement GenerateInvoiceTopInfo(InvoiceReportViewModel model)
        {
            PdfPTable topTable = new PdfPTable(2) { WidthPercentage = 100 };

            PdfPCell topLeftCell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = Rectangle.NO_BORDER };

            PdfPTable companyInfoTable = new PdfPTable(1) { WidthPercentage = 100, SpacingBefore = 2 };
            companyInfoTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.PIB_C, model.CompanyTaxNumber), borderBottom: true, verticalAlignment: 5));
            companyInfoTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.Company_C, model.BusinessName), borderBottom: true, verticalAlignment: 5));
            // Point of sale, address and municipality are shown only when FiscalStatus parses to a
            // positive integer. Otherwise they are blank, and a non-numeric non-empty FiscalStatus
            // makes Convert.ToInt32 throw.
            companyInfoTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.PointOfSale_C, (!string.IsNullOrEmpty(model.FiscalStatus) && Convert.ToInt32(model.FiscalStatus) > 0) ? model.FiscalisationLocation : string.Empty), borderBottom: true, verticalAlignment: 5));
            companyInfoTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.Address_C, (!string.IsNullOrEmpty(model.FiscalStatus) && Convert.ToInt32(model.FiscalStatus) > 0) ? model.FiscalisationAddress : string.Empty), borderBottom: true, verticalAlignment: 5));
            companyInfoTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.Municipality_C, (!string.IsNullOrEmpty(model.FiscalStatus) && Convert.ToInt32(model.FiscalStatus) > 0) ? model.FiscalisationDistrict : string.Empty), borderBottom: true, verticalAlignment: 5));
            companyInfoTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.Cashier_C, model.ClerkName), borderBottom: true, verticalAlignment: 5));
            // The ESIR value joins two appSettings entries with a slash, for example "12/3" for
            // entries "12" and "3".
            companyInfoTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.ESIRNumber_C, ConfigurationManager.AppSettings.Get("ESIRNumber") + "/" + ConfigurationManager.AppSettings.Get("ESIRVersion")), borderBottom: true, verticalAlignment: 5));
            // Originals show SDCTime and copies show SDCTimeCopy. The account number line likewise
            // switches between FiscalizationCode and ProtectionCode. The original code and time
            // then move to the reference block below.
            companyInfoTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.PFRTime_C, (model.CopyNumber <= 0 ? model.SDCTime?.ToString(Loc.DateTimeFormatFull) : model.SDCTimeCopy?.ToString(Loc.DateTimeFormatFull))), borderBottom: true, verticalAlignment: 5));
            companyInfoTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.PFRAccountNumberShort_C, (model.CopyNumber > 0 ? model.ProtectionCode : model.FiscalizationCode)), borderBottom: true, verticalAlignment: 5));
            companyInfoTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.AccountCounter_C, model.InvoiceCounter), borderBottom: true, verticalAlignment: 5));

            topLeftCell.AddElement(companyInfoTable);

            topTable.AddCell(topLeftCell);

            // Relative widths 5.8 and 4.2 give the buyer side 58% and the QR side 42% of the
            // nested table.
            PdfPTable mainDetailsTable = new PdfPTable(new float[] { 5.8f, 4.2f }) { WidthPercentage = 100, SpacingBefore = 0 };

            PdfPCell mainLeftCell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = Rectangle.NO_BORDER };

            PdfPTable buyerInfoTable = new PdfPTable(1) { WidthPercentage = 90, HorizontalAlignment = Element.ALIGN_LEFT, SpacingBefore = 0 };
            // When a definition is present, the value is that definition, a colon and the ID; for
            // a definition of 10 and ID "123" this gives "10:123". When only the ID is present it
            // stands alone. When neither is present, an empty cell keeps the row height, so the
            // layout of the block does not change.
            if (model.BuyerIdDef.HasValue || !string.IsNullOrEmpty(model.BuyerID))
            {
                buyerInfoTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.BuyerId_C, (model.BuyerIdDef.HasValue ? model.BuyerIdDef.ToString() + ":" + model.BuyerID : (string.IsNullOrEmpty(model.BuyerID) ? string.Empty : model.BuyerID))), borderBottom: true, verticalAlignment: 5));
            }
            else
            {
                buyerInfoTable.AddCell(GenerateBodyCell(new Paragraph(), verticalAlignment: 5));
            }
            if (model.BuyerCostCenterIdDef.HasValue || !string.IsNullOrEmpty(model.BuyerCostCenterId))
            {
                buyerInfoTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.BuyerCostCenter_C, (model.BuyerCostCenterIdDef.HasValue ? model.BuyerCostCenterIdDef.ToString() + ":" + model.BuyerCostCenterId : (string.IsNullOrEmpty(model.BuyerCostCenterId) ? string.Empty : model.BuyerCostCenterId))), borderBottom: true, verticalAlignment: 5));
            }
            else
            {
                buyerInfoTable.AddCell(GenerateBodyCell(new Paragraph(), verticalAlignment: 5));
            }

            Paragraph vlaanariPrompacTag = new Paragraph() { SpacingAfter = 10, SpacingBefore = 10 };
            // The same six document types that get the "not fiscal" banner in
            // CreateTitleParagraph. For them a fixed three-line Cyrillic notice in large bold is
            // printed under the buyer fields.
            if (model.InvoiceDocumentType == "IC" || model.InvoiceDocumentType == "ICC" || model.InvoiceDocumentType == "TI" || model.InvoiceDocumentType == "TCI" || model.InvoiceDocumentType == "PI" || model.InvoiceDocumentType == "PCI")
            {
                vlaanariPrompacTag.Add(new Chunk("ОВО НИЈЕ\n ФИСКАЛНИ\n РАЧУН", _largeFontBold));
            }
            else
            {
                // An empty chunk keeps the paragraph with its spacing, so the block height matches
                // the case with the notice.
                vlaanariPrompacTag.Add(new Chunk(string.Empty, _largeFontBold));
            }

            mainLeftCell.AddElement(buyerInfoTable);
            mainLeftCell.AddElement(vlaanariPrompacTag);

            mainDetailsTable.AddCell(mainLeftCell);

            PdfPCell mainRightCell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_RIGHT, Border = Rectangle.NO_BORDER };

            // GetQRImage returns null when QRCodeRS is null or empty.
            var qrCodeImg = GetQRImage(model.QRCodeRS);
            mainRightCell.AddElement(qrCodeImg);

            mainDetailsTable.AddCell(mainRightCell);

            // The spacing is a little larger when a copy time exists.
            PdfPTable bottomTable = new PdfPTable(1) { WidthPercentage = 100, SpacingBefore = model.SDCTimeCopy != null ? 20.2f : 18 };

            // The branches are checked in order and only the first match adds rows. Copies show
            // the original fiscal number and time. Originals show, in turn, the latest "G" advance
            // payment, the cancellation counterpart, or the refund-related document. If none
            // matches, the block stays empty.
            if (model.CopyNumber > 0)
            {
                bottomTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.RefNumber_C, model.FiscalizationCode), borderBottom: true, verticalAlignment: 5));
                bottomTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.RefTime_C, (model.SDCTime?.ToString(Loc.DateTimeFormatFull))), borderBottom: true, verticalAlignment: 5));
            }
            else if (model.CopyNumber == 0 && _lastNegativeAdvPay != null)
            {
                bottomTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.RefNumber_C, (_lastNegativeAdvPay.FiscalizationCode)), borderBottom: true, verticalAlignment: 5));
                bottomTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.RefTime_C, (_lastNegativeAdvPay.SDCTime?.ToString(Loc.DateTimeFormatFull))), borderBottom: true, verticalAlignment: 5));
            }
            else if (model.CopyNumber == 0
                && (!string.IsNullOrEmpty(model.CancelationLinkAcKey) || !string.IsNullOrEmpty(model.CanceledByAcKey)))
            {
                // Prefers the invoice this one cancels, and otherwise uses the invoice that
                // cancelled it. The time below follows the same rule.
                bottomTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.RefNumber_C, !string.IsNullOrEmpty(model.CanceledInvoiceFiscalNumber) ? model.CanceledInvoiceFiscalNumber : model.CanceledByInvoiceFiscalNumber), borderBottom: true, verticalAlignment: 5));
                bottomTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.RefTime_C, (model.CanceledInvoiceSDCTime != null ? model.CanceledInvoiceSDCTime?.ToString(Loc.DateTimeFormatFull) : model.CanceledByInvoiceSDCTime?.ToString(Loc.DateTimeFormatFull))), borderBottom: true, verticalAlignment: 5));
            }
            else if (model.CopyNumber == 0 && (!string.IsNullOrEmpty(model.RefundRelatedDoc) || model.RefundRelatedDocDate != null))
            {
                bottomTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.RefNumber_C, model.RefundRelatedDoc), borderBottom: true, verticalAlignment: 5));
                bottomTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Loc.RefTime_C, (model.RefundRelatedDocDate?.ToString(Loc.DateTimeFormatFull))), borderBottom: true, verticalAlignment: 5));
            }

            // Colspan 2 makes the reference block span the full width, below the buyer and QR
            // cells.
            PdfPCell refCell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Colspan = 2, Border = Rectangle.NO_BORDER };
            refCell.AddElement(bottomTable);
            mainDetailsTable.AddCell(refCell);

            PdfPCell topRightCell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_RIGHT, Border = Rectangle.NO_BORDER, BorderWidth = 0 };
            topRightCell.AddElement(mainDetailsTable);

            topTable.AddCell(topRightCell);

            return topTable;
        }

        /// <summary>
        /// Item table with five relative columns, 1.5, 2.5, 2, 2 and 2, which makes 15%, 25% and
        /// three times 20% of the width. It has a bold caption row, a header row, one row per item
        /// and a closing total row.
        /// </summary>
        private static IElement GenerateInvoiceTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 1.5f, 2.5f, 2, 2, 2 });
            table.WidthPercentage = 100;
            table.SpacingBefore = 0;

            PdfPCell itemsListCell = new PdfPCell()
            {
                Border = Rectangle.NO_BORDER,
                BorderWidthBottom = 0.1f,
                PaddingBottom = 5,
                Colspan = 5
            };

            itemsListCell.AddElement(new Paragraph(Loc.Articles_C, _textFontBold));

            table.AddCell(itemsListCell);

            int index = 0;
            int[] alignment = new int[] { Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };
            // Column 0 is left-aligned and the rest right-aligned; the alignment array is indexed
            // in step with these headers.
            foreach (string h in new List<string> { "GTIN", Loc.Title_C, Loc.Price_C, Loc.Quantity_C, Loc.TotalPrice_C })
            {
                table.AddCell(GenerateInvoiceHeaderCell(h, alignment[index], true));
                index++;
            }
            index = 1;

            foreach (var item in model.Items)
            {
                string code = string.Empty;
                // Gtin selects the first column: 1 leaves it blank, 2 uses the ident, 3 uses the
                // barcode. Any other value also leaves it blank. For Gtin 2, a null Ident leaves
                // it blank.
                if (model.Gtin == 1)
                {
                    code = string.Empty;
                }
                else if (model.Gtin == 2)
                {
                    code = item.Ident?.Trim() ?? string.Empty;
                }
                else if (model.Gtin == 3)
                {
                    code = item.Barcode;
                }

                table.AddCell(GenerateInvoiceBodyCell(code, alignment[0], true, _textFont));
                // "V" prints only the first 24 characters of Name. Otherwise the cell reads
                // Ident-Name, with "00: " in front for "N". Unit follows after a slash, and a
                // non-blank UnitFiscalCode in brackets. For example, Ident " 123 ", Name "Milk",
                // Unit "kom" and code "X" with "N" give "00: 123-Milk/kom(X)".
                table.AddCell(GenerateInvoiceBodyCell((model.SpecPayment=="V"? item.Name?.Substring(0, Math.Min(item.Name.Length, 24)) : (model.SpecPayment == "N" ? "00: " : string.Empty) + item.Ident?.Trim() + "-" + item.Name?.Trim()) + "/" + item.Unit?.Trim() + (!string.IsNullOrEmpty(item.UnitFiscalCode?.Trim())?"(" + item.UnitFiscalCode + ")":""), alignment[1], true, _textFont));
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", (model.IsInVAT ? item.PriceWithVAT : item.Price)), alignment[2], true, _textFont));
                // Quantity is always printed as its absolute value, so the sign of a line shows
                // only in the total column.
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", Math.Abs(item.Quantity)), alignment[3], true, _textFont));
                var isRefunded = model.IsRefundRelatedDocCancel;
                // For refund-related cancellations each line total is multiplied by -1; a stored
                // total of -150 prints as 150.00.
                int sig = isRefunded ? -1 : 1;
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", (model.IsInVAT ? sig * item.TotalPriceWithVAT : sig * item.TotalPrice)), alignment[4], true, _textFont));
                index++;
            }

            table.AddCell(GenerateInvoiceBodyCell("", alignment[1], false, _textFont));
            table.AddCell(GenerateInvoiceBodyCell("", alignment[1], false, _textFont));
            table.AddCell(GenerateInvoiceBodyCell("", alignment[2], false, _textFont));
            // The label cell sits in the fourth column, under Quantity, with the amount under
            // Total. A cancellation key on either side switches the label to the refund wording.
            table.AddCell(GenerateInvoiceBodyCell(!string.IsNullOrEmpty(model.CanceledByAcKey) || !string.IsNullOrEmpty(model.CancelationLinkAcKey) ? Loc.TotalAmountRefund_C : Loc.TotalAmount_C, alignment[3], false, _textFontBold));
            // An out-sum response takes priority with its ForPay value. Otherwise the absolute
            // total with or without tax is used, depending on IsInVAT. The payments table repeats
            // this figure.
            table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.ForPay : (model.IsInVAT ? Math.Abs(model.TotalAmountWithTax) : Math.Abs(model.TotalAmount))), alignment[4], false, _textFontBold));

            return table;
        }

        /// <summary>
        /// Tax table with one row per tax: fiscal label, name, rate with a percent sign, and
        /// absolute tax amount.
        /// </summary>
        private static IElement GenerateTaxDataTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 4, 2, 2, 2 }) { WidthPercentage = 100, SpacingBefore = 0, SpacingAfter = 1 };
            // Overrides the SpacingBefore of 0 set in the initializer.
            table.SpacingBefore = 10;

            PdfPCell taxRatesCell = new PdfPCell()
            {
                Border = Rectangle.NO_BORDER,
                BorderWidthBottom = 0.1f,
                PaddingBottom = 5,
                Colspan = 4
            };

            taxRatesCell.AddElement(new Paragraph(Loc.TaxRates_C, _textFontBold));

            table.AddCell(taxRatesCell);

            int index = 0;
            int[] alignment = new int[] { Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT };
            foreach (string h in new List<string> { Loc.Label_C, Loc.Name_C, Loc.Rate_C, Loc.Tax_C })
            {
                table.AddCell(GenerateInvoiceHeaderCell(h, alignment[index], true));
                index++;
            }
            index = 1;

            foreach (var tax in model.Taxes)
            {
                table.AddCell(GenerateInvoiceBodyCell(tax.FiscalCode, alignment[0], true));
                table.AddCell(GenerateInvoiceBodyCell(tax.TaxNameFisc, alignment[1], true));
                // A TaxValue of 20 prints as "20.00%".
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", tax.TaxValue) + "%", alignment[2], true));
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", Math.Abs(tax.TaxAmount)), alignment[3], true));
                index++;
            }

            table.AddCell(GenerateInvoiceBodyCell("", alignment[3], false, _textFont));
            table.AddCell(GenerateInvoiceBodyCell("", alignment[3], false, _textFont));
            table.AddCell(GenerateInvoiceBodyCell(Loc.TotalTaxAmount_C, alignment[3], false, _textFontBold));
            // The absolute value is taken after summing, so amounts of -18.00 and -2.00 print as
            // 20.00. When Taxes is null the total prints as 0.00.
            table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", model.Taxes != null ? Math.Abs(model.Taxes.Sum(s => s.TaxAmount)) : 0), alignment[3], false, _textFontBold));

            return table;
        }

        /// <summary>
        /// Left-aligned two-column table at 60% width, split 6 to 4 between label and amount. The
        /// caption cell is always added; the rows below it depend on the payment data.
        /// </summary>
        private static IElement GeneratePaymentsTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 6, 4 }) { WidthPercentage = 60, SpacingBefore = 0, SpacingAfter = 1, HorizontalAlignment = Element.ALIGN_LEFT };
            table.SpacingBefore = 5;

            PdfPCell paytypeCell = new PdfPCell()
            {
                Border = Rectangle.NO_BORDER,
                BorderWidthBottom = 0.1f,
                PaddingBottom = 5,
                Colspan = 4
            };

            paytypeCell.AddElement(new Paragraph(Loc.PaymentType_C, _textFontBold));

            table.AddCell(paytypeCell);

            if (model.PaymentMethod != null
                && model.PaymentMethods.Count > 0
                )
            {
                // Non-refund payments are grouped by FiscalGroup. Each group takes its other
                // fields from its first entry and sums the amounts, so cash payments of 300 and
                // 200 give one 500.00 row. The query runs lazily, when the loop below enumerates
                // it.
                IEnumerable<InvoicePaymentMethodDataViewModel> groupedPayments = model.PaymentMethods
                    .Where(w => !w.IsRefund)
                    .GroupBy(g => g.FiscalGroup)
                    .Select(t =>
                    {
                        return new InvoicePaymentMethodDataViewModel
                        {
                            FiscalGroup = t.Key,
                            AcPayMethod = t.FirstOrDefault() != null ? t.First().AcPayMethod : string.Empty,
                            Name = t.FirstOrDefault() != null ? t.First().Name : string.Empty,
                            Code = t.FirstOrDefault() != null ? t.First().Code : string.Empty,
                            PaymentGroup = t.FirstOrDefault() != null ? t.First().PaymentGroup : string.Empty,
                            IsRefund = t.FirstOrDefault() != null ? t.First().IsRefund : false,
                            Amount = t.Sum(item => item.Amount)
                        };
                    });

                // Alignment 0 is iText's Element.ALIGN_LEFT.
                table.AddCell(GenerateInvoiceBodyCell(!string.IsNullOrEmpty(model.CanceledByAcKey) || !string.IsNullOrEmpty(model.CancelationLinkAcKey) ? Loc.TotalAmountRefund_C + ":" : Loc.TotalAmount_C + ":", 0, true, _textFontBold));
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.ForPay : (model.IsInVAT ? Math.Abs(model.TotalAmountWithTax) : Math.Abs(model.TotalAmount))), Element.ALIGN_RIGHT, true, _textFontBold));

                // The advance paid and its VAT are printed as absolute values of the latest "A"
                // entry. The earlier entries of that type are not shown.
                if (_lastPositiveAdvPay!=null)
                {
                    table.AddCell(GenerateInvoiceBodyCell(Loc.PaidInAdvance_C, 0, false, _textFontBold));
                    table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", Math.Abs(_lastPositiveAdvPay.Amount)), Element.ALIGN_RIGHT, false, _textFontBold));
                    table.AddCell(GenerateInvoiceBodyCell(Loc.VatInAdvance_C, 0, true, _textFontBold));
                    table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", Math.Abs(_lastPositiveAdvPay.TaxAmount)), Element.ALIGN_RIGHT, true, _textFontBold));
                }

                foreach (var item in groupedPayments)
                {
                    table.AddCell(GenerateInvoiceBodyCell(item.FiscalGroup, 0, true, _textFontBold));
                    table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", Math.Abs(item.Amount)), Element.ALIGN_RIGHT, true, _textFontBold));
                }

                // All refund entries are combined into one absolute total under a single refund
                // label, apart from the grouped rows above.
                if (model.PaymentMethods.Any(a => a.IsRefund))
                {
                    var refunds = model.PaymentMethods.Where(w => w.IsRefund).ToList();
                    table.AddCell(GenerateInvoiceBodyCell(Loc.Refund_C, 0, true, _textFontBold));
                    table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", refunds != null ? Math.Abs(refunds.Sum(s => s.Amount)) : 0), Element.ALIGN_RIGHT, true, _textFontBold));
                }

                // Whenever any advance-payment entry exists, the remaining amount is printed as a
                // fixed 0.00 and not computed.
                if (model.MoveAdvancePayment != null && model.MoveAdvancePayment.Count > 0)
                {
                    table.AddCell(GenerateInvoiceBodyCell(Loc.RemainingToPay_C, 0, true, _textFontBold));
                    table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", 0), Element.ALIGN_RIGHT, true, _textFontBold));
                }
            }

            return table;
        }

        #region helper methods

        /// <summary>
        /// Wraps a bold "title: " phrase and a regular value in an inner paragraph with the wider
        /// leading. An empty title leaves only the value. The outer paragraph with leading 1 is
        /// what gets added to the cell.
        /// </summary>
        private static Paragraph CreateCellParagraphData(string title, string value)
        {
            Paragraph pDefault = new Paragraph(1);

            Paragraph p = new Paragraph();
            p.MultipliedLeading = _textLeading;
            p.Add(new Phrase((!string.IsNullOrEmpty(title) ? title + ": " : string.Empty), _textFontBold));
            p.Add(new Phrase(value, _textFont));

            pDefault.Add(p);

            return pDefault;
        }

        /// <summary>
        /// Bordered only at the bottom, with a 0.1 point line when borderBottom is set, and 5
        /// points padding above and below. Callers pass verticalAlignment 5, which is iText's
        /// Element.ALIGN_MIDDLE. The font parameter is not used; the paragraph brings its own
        /// fonts.
        /// </summary>
        private static PdfPCell GenerateBodyCell(Paragraph text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null, int verticalAlignment = Element.ALIGN_MIDDLE)
        {
            PdfPCell cell = new PdfPCell()
            {
                Border = Rectangle.NO_BORDER,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = verticalAlignment,
                PaddingTop = 5,
                PaddingBottom = 5,
            };

            cell.BorderWidthBottom = borderBottom ? 0.1f : 0;

            cell.AddElement(text);

            return cell;
        }

        /// <summary>
        /// A cell with tighter padding of 2 points. The text goes in as an element, so the cell is
        /// in composite mode and the paragraph's own Alignment controls horizontal placement. That
        /// is why horizontalAlignment is copied to the paragraph.
        /// </summary>
        private static PdfPCell GenerateSubBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null, int verticalAlignment = Element.ALIGN_MIDDLE)
        {
            PdfPCell cell = new PdfPCell()
            {
                Border = Rectangle.NO_BORDER,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = verticalAlignment,
                PaddingTop = 2,
                PaddingBottom = 2,
            };

            cell.BorderWidthBottom = borderBottom ? 0.1f : 0;

            cell.AddElement(new Paragraph(text, font ?? _textFont)
            {
                MultipliedLeading = _textLeadingSmall,
                Alignment = horizontalAlignment
            });

            return cell;
        }

        /// <summary>
        /// Passes straight through to GenerateHeaderCell.
        /// </summary>
        private static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false)
        {
            return GenerateHeaderCell(text, horizontalAlignment, borderBottom);
        }

        private static PdfPCell GenerateHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false)
        {
            // Built from a paragraph in the constructor, so the cell is in text mode and its own
            // HorizontalAlignment applies.
            return new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = Rectangle.NO_BORDER,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                BorderWidthBottom = borderBottom ? 0.1f : 0
            };
        }

        /// <summary>
        /// Item, tax, payment and signature cells are top-aligned, so multi-line names do not shift
        /// the numbers beside them.
        /// </summary>
        private static PdfPCell GenerateInvoiceBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null)
        {
            PdfPCell cell = GenerateSubBodyCell(text, horizontalAlignment, borderBottom, font);
            cell.VerticalAlignment = Element.ALIGN_TOP;

            return cell;
        }

        /// <summary>
        /// Encodes the text as a 100 by 100 pixel QR bitmap with no quiet zone, converts it to PNG
        /// bytes, and scales it to fit a 40 mm square centred in its cell.
        /// </summary>
        private static Image GetQRImage(string qrCode)
        {
            if (string.IsNullOrEmpty(qrCode))
            {
                return null;
            }

            BarcodeWriter _barcodeWriter = new BarcodeWriter();
            _barcodeWriter.Options = new QrCodeEncodingOptions
            {
                Width = 100,
                Height = 100,
                Margin = 0,
                PureBarcode = true
            };
            _barcodeWriter.Format = BarcodeFormat.QR_CODE;

            Image img = Image.GetInstance(Helpers.ImageHelper.ToBytes(new System.Drawing.Bitmap(_barcodeWriter.Write(qrCode)), ImageFormat.Png));
            img.SpacingBefore = 5;
            img.ScaleToFit(Utilities.MillimetersToPoints(40), Utilities.MillimetersToPoints(40));
            img.Alignment = Element.ALIGN_CENTER;

            return img;
        }

        /// <summary>
        /// Returns a centred banner of equals signs around a localized title. The six non-fiscal
        /// document types always get the "not a fiscal account" text at both top and bottom. Other
        /// types get the fiscal-bill title at the top and the end-of-invoice title when isLast is
        /// set.
        /// </summary>
        private static Paragraph CreateTitleParagraph(InvoiceReportViewModel model, bool isLast = false)
        {
            Paragraph p = new Paragraph();
            p.Alignment = Element.ALIGN_CENTER;

            if (model.InvoiceDocumentType == "IC" || model.InvoiceDocumentType == "ICC" || model.InvoiceDocumentType == "TI" || model.InvoiceDocumentType == "TCI" || model.InvoiceDocumentType == "PI" || model.InvoiceDocumentType == "PCI")
            {
                p.Add(new Chunk("============================================ " + Loc.ThisIsNotAFiscalAccount_C + " ===========================================", _textFont));
            }
            else
            {
                if (isLast)
                {
                    p.Add(new Chunk("============================================ " + Loc.EndOfFiscalInvoice_C + " =============================================", _textFont));
                }
                else
                {
                    p.Add(new Chunk("=============================================== " + Loc.FiscalBill_C + " ================================================", _textFont));
                }
            }

            return p;
        }

        /// <summary>
        /// A refund-related cancellation always uses the normal-cancel label, whatever the document
        /// code. Unknown codes give an empty label.
        /// </summary>
        private static string GetInvoiceTypeText(string invoiceDocType, bool isRefundRelatedDocCancel)
        {
            string docType = string.Empty;
            if (isRefundRelatedDocCancel)
            {
                docType = Loc.NormalCancel_C;
            }
            else
            {
                switch (invoiceDocType)
                {
                    case "NI":
                        docType = Loc.NormalInvoice_C;
                        break;
                    case "NC":
                        docType = Loc.NormalCancel_C;
                        break;
                    case "AP":
                        docType = Loc.AdvancePaymentInvoice_C;
                        break;
                    case "APC":
                        docType = Loc.AdvancePaymentCancelInvoice_C;
                        break;
                    case "IC":
                        docType = Loc.InvoiceCopy_C;
                        break;
                    case "ICC":
                        docType = Loc.InvoiceCancelCopy_C;
                        break;
                    case "PI":
                        docType = Loc.ProformaInvoice_C;
                        break;
                    case "PCI":
                        docType = Loc.ProformaCancelInvoice_C;
                        break;
                    case "TI":
                        docType = Loc.TestInvoice_C;
                        break;
                    case "TCI":
                        docType = Loc.TestCancelInvoice_C;
                        break;
                    default:
                        docType = string.Empty;
                        break;
                }
            }

            // Pads the label with 60 minus its length in equals signs on each side, with two
            // spaces around the label. A 14-character label gets 46 on each side, and an empty
            // label gives 60, four spaces and 60. A label longer than 60 characters would make new
            // string throw ArgumentOutOfRangeException.
            return new string('=', 60 - docType.Length) + "  " + docType + "  " + new string('=', 60 - docType.Length);
        }

        /// <summary>
        /// Left-aligned table at 45% width, split 25 to 75. It holds the buyer-signature label and
        /// an empty cell whose 0.1 point bottom border draws the line to sign on.
        /// </summary>
        private static IElement GenerateSignature()
        {
            PdfPTable table = new PdfPTable(new float[] { 2.5f, 7.5f }) { WidthPercentage = 45, HorizontalAlignment = Element.ALIGN_LEFT, SpacingBefore = 10, SpacingAfter = 5 };

            table.AddCell(GenerateInvoiceBodyCell(Loc.BuyerSignature_C + ":", 6, false, _textFont));

            table.AddCell(GenerateInvoiceBodyCell("", 1, true));

            return table;
        }

        #endregion
    }
}
