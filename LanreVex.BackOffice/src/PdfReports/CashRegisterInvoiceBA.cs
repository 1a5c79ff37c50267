/*
 * Builds a fiscal receipt as a PDF byte array with iTextSharp, adding tables and paragraphs to one
 * document in a fixed order. Generate first sets the per-thread fonts and picks the latest advance
 * payments. It then calls the table builders, which read those fields, so every helper here is
 * meant to run inside Generate after that setup. The header block puts seller, cashier, counter
 * and reference fields beside a QR code. The item, tax and payment tables follow, then an optional
 * buyer signature line and closing notes; small cell helpers give every table the same borderless
 * look with thin bottom rules.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ZXing;
using ZXing.QrCode;
using LanreVex_Data.Localizations;
using System.Configuration;

namespace LanreVex.BackOffice.PdfReports
{
    /// <summary>
    /// Renders one fiscal receipt PDF. All state is static: the fonts and the last advance payments
    /// are set at the start of Generate and read by the helpers. These values are kept per thread,
    /// so Generate calls on different threads do not share them.
    /// </summary>
    public class CashRegisterInvoiceBA
    {
        #region Form

        #region Styling
        /// <summary>
        /// Regular 8pt Unicode font, set at the start of every Generate call and used as the
        /// fallback font by GenerateSubBodyCell.
        /// </summary>
        [ThreadStatic] private static iTextSharp.text.Font _textFont;
        [ThreadStatic] private static iTextSharp.text.Font _textFontBold;
        [ThreadStatic] private static iTextSharp.text.Font _textFontSmall;
        [ThreadStatic] private static iTextSharp.text.Font _largeFont;
        [ThreadStatic] private static iTextSharp.text.Font _largeFontBold;

        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        private static float _textLeading = 1.3f;
        private static float _textLeadingSmall = 1f;
        /// <summary>
        /// Last advance payment of type "A" in model.MoveAdvancePayment. It drives the "paid in
        /// advance" rows and the note after the closing title.
        /// </summary>
        [ThreadStatic] private static InvoiceAdvancePaymentMethodDataViewModel _lastPositiveAdvPay;
        /// <summary>
        /// Last advance payment of type "G". When present on an original (CopyNumber 0), it
        /// supplies the reference number and time in the header.
        /// </summary>
        [ThreadStatic] private static InvoiceAdvancePaymentMethodDataViewModel _lastNegativeAdvPay;
        #endregion Styling

        /// <summary>
        /// Returns the finished PDF bytes, or null when model is null. isPreview only controls the
        /// text handed to the page event handler. Sections are added top to bottom in the order
        /// they appear below, so moving an Add call moves that block on the page.
        /// </summary>
        public static byte[] Generate(InvoiceReportViewModel model, bool isVATObligee, bool isPreview)
        {
            if (model == null)
                return null;

            // Create Stream and Document instance
            using (var stream = new MemoryStream())
            {

                Document document = new Document();

                // Then set the page size:
                document.SetMargins(32f, 32f, 22f, 22f);


                PdfWriter writer = PdfWriter.GetInstance(document, stream);
                // In preview mode, the localized "Preview" word in upper case goes to the page
                // event handler; otherwise it gets null.
                writer.PageEvent = new InvoiceWiterEvents(isPreview ? Localizer.Loc.Preview.ToUpper() : null,true);
                // Setting font
                _textFont = FontHelper.GetUnicodeFont(8);
                _textFontSmall = FontHelper.GetTimesNewRomanFont(7);
                _textFontBold = FontHelper.GetUnicodeFont(7, 1);
                _largeFont = FontHelper.GetUnicodeFont(14);
                _largeFontBold = FontHelper.GetUnicodeFont(14, 1);

                // Both advance-payment fields are written on every call, either to a match or to
                // null. Because [ThreadStatic] values survive between calls on the same thread, a
                // receipt without advance payments would otherwise show the previous receipt's
                // values.
                if (model.MoveAdvancePayment != null && model.MoveAdvancePayment.Count() > 0)
                {
                    _lastPositiveAdvPay = model.MoveAdvancePayment.Any(x => x.Type == "A") ? model.MoveAdvancePayment.Last(x => x.Type == "A") : null;
                    _lastNegativeAdvPay = model.MoveAdvancePayment.Any(x => x.Type == "G") ? model.MoveAdvancePayment.Last(x => x.Type == "G") : null;
                }
                else
                {
                    _lastPositiveAdvPay = null;
                    _lastNegativeAdvPay = null;
                }


                // With CloseStream false, document.Close below leaves the MemoryStream open, so
                // its contents can still be copied out afterwards.
                writer.CloseStream = false; // for calculation page number
                document.Open();

                #region DocNote
                // The document-type note goes first, in the small font, above the title rule.
                document.Add(new Paragraph(new Chunk(model.DocTypeNote, _textFontSmall)));
                #endregion DocNote

                #region Title
                Paragraph title = CreateTitleParagraph(model);
                document.Add(title);
                #endregion Title

                #region Fiscal Account Header

                document.Add(GenerateInvoiceTopInfo(model));

                #endregion Fiscal Account Header

                #region InvoiceType
                // Centred line naming the receipt kind, padded with '=' by GetInvoiceTypeText.
                Paragraph invoiceType = new Paragraph(new Chunk(GetInvoiceTypeText(model.InvoiceDocumentType,model.IsRefundRelatedDocCancel), _textFont))
                {
                    Alignment = Element.ALIGN_CENTER,
                    SpacingBefore = 10f,
                    SpacingAfter = 10f
                };

                document.Add(invoiceType);
                #endregion InvoiceType

                #region Order Items Labels
                document.Add(GenerateInvoiceTable(model));

                #endregion Order Items Labels

                #region Tax Data



                document.Add(GenerateTaxDataTable(model));

                #endregion Tax Data

                #region Payments Data

                document.Add(GeneratePaymentsTable(model));
                #region Signature
                // The buyer signature line appears only on copies (CopyNumber above 0) that are
                // tied to a cancellation link or to a refund-related document or date.
                if (model.CopyNumber > 0 && (!string.IsNullOrEmpty(model.CancelationLinkAcKey) || !string.IsNullOrEmpty(model.RefundRelatedDoc) || model.RefundRelatedDocDate != null))
                {
                    document.Add(GenerateSignature());
                }
                #endregion Signature

                #endregion Payments Data

                #region Title
                // isLast true selects the end-of-invoice wording for fiscal types. Non-fiscal
                // types repeat the same heading as at the top.
                Paragraph title2 = CreateTitleParagraph(model,true);
                document.Add(title2);
                #endregion Title

                if (_lastPositiveAdvPay != null)
                {
                    // A null SDCTime leaves only the fiscalization code after the label, because
                    // the ?. call yields null and concatenates as nothing.
                    document.Add(new Paragraph(new Chunk(Localizer.Loc.LastDownPaymentInvoice_C + ": " + _lastPositiveAdvPay.FiscalizationCode + " " + _lastPositiveAdvPay.SDCTime?.ToString(Localizer.Loc.DateFormat), _textFontSmall)));
                }

                #region Footer
                document.Add(new Paragraph(new Chunk(model.DefaultNote, _textFontSmall)));
                // SpecPayment "N" adds the free-of-charge note here and the "00: " prefix on item
                // names in GenerateInvoiceTable.
                if (model.SpecPayment == "N")
                {
                    document.Add(new Paragraph(new Chunk(Localizer.Loc.TrafficFreeOfCharge_C, _textFontSmall)));
                }
                #endregion Footer

                // Closing the document writes the remaining PDF content into the stream, so
                // ToArray must come after this call to get a complete file.
                document.Close();
                var ret = stream.ToArray();
                stream.Position = 0;
                stream.Dispose();
                writer.Close();

                return ret;
            }
        }

        /// <summary>
        /// Builds a two-column borderless table. The left cell stacks seller, location, cashier and
        /// fiscal-counter rows. The right cell nests a table with buyer ids and the non-fiscal
        /// notice, the QR code, and a full-width block of reference number and time.
        /// </summary>
        private static IElement GenerateInvoiceTopInfo(InvoiceReportViewModel model)
        {
            PdfPTable topInfoTable = new PdfPTable(2)
            {
                WidthPercentage = 100
            };

            PdfPCell cell1InvoiceTop = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
            };


            #region Left part

            PdfPTable leftPart = new PdfPTable(1)
            {
                WidthPercentage = 100,
                SpacingBefore = 2f,
            };

            leftPart.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.PIB_C,  model.CompanyTaxNumber), 0, true, null, Element.ALIGN_MIDDLE));
            leftPart.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.Company_C, model.BusinessName), 0, true, null, Element.ALIGN_MIDDLE));
            // The point of sale, address and municipality rows show values only when FiscalStatus
            // converts to an integer above 0; otherwise the labels appear with empty values. A
            // FiscalStatus that is not numeric makes Convert.ToInt32 throw.
            leftPart.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.PointOfSale_C, !string.IsNullOrEmpty(model.FiscalStatus) && Convert.ToInt32(model.FiscalStatus) > 0 ? model.FiscalisationLocation : string.Empty), 0, true, null, Element.ALIGN_MIDDLE));
            leftPart.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.Address_C, !string.IsNullOrEmpty(model.FiscalStatus) && Convert.ToInt32(model.FiscalStatus) > 0 ? model.FiscalisationAddress : string.Empty), 0, true, null, Element.ALIGN_MIDDLE));
            leftPart.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.Municipality_C, !string.IsNullOrEmpty(model.FiscalStatus) && Convert.ToInt32(model.FiscalStatus) > 0 ? model.FiscalisationDistrict : string.Empty), 0, true, null, Element.ALIGN_MIDDLE));

            leftPart.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.Cashier_C, model.ClerkName), 0, true, null, Element.ALIGN_MIDDLE));
            // Combines two app settings into "number/version", e.g. "12/1.0". A missing key
            // contributes an empty string to the concatenation.
            leftPart.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.ESIRNumber_C, ConfigurationManager.AppSettings.Get("ESIRNumber") + "/" + ConfigurationManager.AppSettings.Get("ESIRVersion")), 0, true, null, Element.ALIGN_MIDDLE));
            // Copies show the copy's own time (SDCTimeCopy), while originals (CopyNumber 0 or
            // below) show SDCTime. The next row likewise shows ProtectionCode on copies and
            // FiscalizationCode otherwise.
            leftPart.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.PFRTime_C, model.CopyNumber <= 0 ? model.SDCTime?.ToString(Localizer.Loc.DateTimeFormatFull) : model.SDCTimeCopy?.ToString(Localizer.Loc.DateTimeFormatFull)), 0, true, null, Element.ALIGN_MIDDLE));
            leftPart.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.PFRAccountNumberShort_C, model.CopyNumber > 0 ? model.ProtectionCode : model.FiscalizationCode), 0, true, null, Element.ALIGN_MIDDLE));
            leftPart.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.AccountCounter_C, model.InvoiceCounter), 0, true, null, Element.ALIGN_MIDDLE));

            #endregion Left part
            cell1InvoiceTop.AddElement(leftPart);
            topInfoTable.AddCell(cell1InvoiceTop);

            #region Right part

            PdfPTable rightPart = new PdfPTable(new float[] { 5.8f, 4.20f })
            {
                WidthPercentage = 100, SpacingBefore = 0
            };

            PdfPCell rightPartFirstSubCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };

            PdfPTable rightPartFirstSubTable = new PdfPTable(1) { WidthPercentage = 90, HorizontalAlignment = 0, SpacingBefore = 0 };
           // With BuyerIdDef 10 and BuyerID "123", the value reads "10:123". Without a qualifier
           // only BuyerID is shown. When both are absent an empty cell without a rule keeps the
           // nested table's row count the same.
           if (model.BuyerIdDef.HasValue || !string.IsNullOrEmpty(model.BuyerID))
            {
                rightPartFirstSubTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.BuyerId_C, model.BuyerIdDef.HasValue ? model.BuyerIdDef.ToString() + ":" + model.BuyerID : string.IsNullOrEmpty(model.BuyerID) ? string.Empty  : model.BuyerID), 0, true, null, Element.ALIGN_MIDDLE));
            }
            else
            {
                rightPartFirstSubTable.AddCell(GenerateBodyCell(new Paragraph(), 0, false, null, Element.ALIGN_MIDDLE));
            }

            // Same pattern as the buyer id: a qualifier adds "def:" in front of the cost centre
            // id, and an empty cell stands in when both are missing.
            if (model.BuyerCostCenterIdDef.HasValue || !string.IsNullOrEmpty(model.BuyerCostCenterId))
            {
                rightPartFirstSubTable.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.BuyerCostCenter_C, model.BuyerCostCenterIdDef.HasValue ? model.BuyerCostCenterIdDef.ToString() + ":" + model.BuyerCostCenterId : string.IsNullOrEmpty(model.BuyerCostCenterId) ? String.Empty : model.BuyerCostCenterId), 0, true, null, Element.ALIGN_MIDDLE));
            }
            else
            {
                rightPartFirstSubTable.AddCell(GenerateBodyCell(new Paragraph(), 0, false, null, Element.ALIGN_MIDDLE));
            }

           Paragraph p = new Paragraph()
            {
                SpacingAfter = 10f,
                SpacingBefore = 10f,
            };

            // The same six document types that CreateTitleParagraph treats as non-fiscal get a
            // large bold three-line notice here.
            if (model.InvoiceDocumentType == "IC" || model.InvoiceDocumentType == "ICC" || model.InvoiceDocumentType == "TI" || model.InvoiceDocumentType == "TCI" || model.InvoiceDocumentType == "PI" || model.InvoiceDocumentType == "PCI")
            {
                p.Add(new Chunk("ОВО НИЈЕ\n ФИСКАЛНИ\n РАЧУН", _largeFontBold));
            }
            else
            {
                // Other types get an empty chunk, so the paragraph's 10pt spacing above and below
                // is still kept.
                p.Add(new Chunk(string.Empty, _largeFontBold));
            }

            rightPartFirstSubCell.AddElement(rightPartFirstSubTable);
            rightPartFirstSubCell.AddElement(p);
            rightPart.AddCell(rightPartFirstSubCell);

            PdfPCell rightPartSecondSubCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_RIGHT,
                Border = 0
            };

            // GetQRImage returns null when QRCodeRS is empty.
            rightPartSecondSubCell.AddElement(GetQRImage(model.QRCodeRS));
            rightPart.AddCell(rightPartSecondSubCell);
            // Copies with a copy time get 20.2pt of space above the reference block instead of
            // 18pt.
            PdfPTable refInvoice = new PdfPTable(1)
            {
                WidthPercentage = 100,
                SpacingBefore = model.SDCTimeCopy != null ? 20.2f : 18f,
            };

            // Only the first matching case fills the reference rows. Copies point to the original
            // fiscalization code and time. Originals then try, in order: the last "G" advance
            // payment, a cancellation link or cancelled-by key, then a refund-related document. A
            // negative CopyNumber matches no case, so the table stays empty.
            if (model.CopyNumber > 0)
            {
                refInvoice.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.RefNumber_C, model.FiscalizationCode), 0, true, null, Element.ALIGN_MIDDLE));
                refInvoice.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.RefTime_C, model.SDCTime?.ToString(Localizer.Loc.DateTimeFormatFull)), 0, true, null, Element.ALIGN_MIDDLE));
            }
            else if (model.CopyNumber == 0 && _lastNegativeAdvPay!=null)
            {
                refInvoice.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.RefNumber_C, _lastNegativeAdvPay.FiscalizationCode), 0, true, null, Element.ALIGN_MIDDLE));
                refInvoice.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.RefTime_C, _lastNegativeAdvPay.SDCTime?.ToString(Localizer.Loc.DateTimeFormatFull)), 0, true, null, Element.ALIGN_MIDDLE));
            }
            else if (model.CopyNumber == 0 && (!string.IsNullOrEmpty(model.CancelationLinkAcKey) || !string.IsNullOrEmpty(model.CanceledByAcKey)))
            {
                // Prefers the canceled invoice's number and time, and falls back to the
                // canceled-by invoice's values when they are empty or null.
                refInvoice.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.RefNumber_C, !string.IsNullOrEmpty(model.CanceledInvoiceFiscalNumber) ? model.CanceledInvoiceFiscalNumber : model.CanceledByInvoiceFiscalNumber), 0, true, null, Element.ALIGN_MIDDLE));
                refInvoice.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.RefTime_C, model.CanceledInvoiceSDCTime != null ? model.CanceledInvoiceSDCTime?.ToString(Localizer.Loc.DateTimeFormatFull) : model.CanceledByInvoiceSDCTime?.ToString(Localizer.Loc.DateTimeFormatFull)), 0, true, null, Element.ALIGN_MIDDLE));
            }
            else if (model.CopyNumber == 0 && (!string.IsNullOrEmpty(model.RefundRelatedDoc) || model.RefundRelatedDocDate !=null))
            {
                refInvoice.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.RefNumber_C, model.RefundRelatedDoc), 0, true, null, Element.ALIGN_MIDDLE));
                refInvoice.AddCell(GenerateBodyCell(CreateCellParagraphData(Localizer.Loc.RefTime_C, model.RefundRelatedDocDate?.ToString(Localizer.Loc.DateTimeFormatFull)), 0, true, null, Element.ALIGN_MIDDLE));
            }

            // Colspan 2 lets the reference block span both columns of rightPart, under the notice
            // and the QR code.
            PdfPCell refInvoiceCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Colspan = 2,
                Border = 0
            };
            refInvoiceCell.AddElement(refInvoice);
            rightPart.AddCell(refInvoiceCell);

            #endregion Right part

            PdfPCell cell2InvoiceTop = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_RIGHT,
                Border = 0,
                BorderWidth = 0,
            };
            cell2InvoiceTop.AddElement(rightPart);
            topInfoTable.AddCell(cell2InvoiceTop);

            return topInfoTable;
        }

        /// <summary>
        /// Item table with columns GTIN, name, unit price, quantity and line total. Widths
        /// 1.5:2.5:2:2:2 are relative, so GTIN takes 15% and the name 25% of the page width. A
        /// full-width "Articles" caption and a header row come first, then one row per item and a
        /// final total row.
        /// </summary>
        private static IElement GenerateInvoiceTable(InvoiceReportViewModel model)
        {
        PdfPTable table = new PdfPTable(new float[] { 1.5f,2.5f,2f,2f,2f })
        {
                WidthPercentage = 100,
                SpacingBefore = 0,
            };

            //Table Data
            PdfPCell cell = new PdfPCell()
            {
                Border = 0,
                BorderWidthBottom = 0.1f,
                PaddingBottom = 5,
                Colspan = 5,
            };

            cell.AddElement(new Paragraph(Localizer.Loc.Articles_C, _textFontBold));
            table.AddCell(cell);

            //Table Columns
            int i = 0;
            // iText alignment codes: 0 is left and 2 is right, matched by position to the column
            // captions below.
            int[] alligns = new int[] { 0, 2, 2, 2, 2 };
            string[] columns = new string[] { "GTIN", Localizer.Loc.Title_C, Localizer.Loc.Price_C,  Localizer.Loc.Quantity_C, Localizer.Loc.TotalPrice_C };
            foreach (var col in columns)
            {
                table.AddCell(GenerateInvoiceHeaderCell(col, alligns[i], true));
                i++;
            }

            //Table Items
            i = 1;
            foreach (var item in model.Items)
            {
                // Gtin chooses the first column. A value of 2 shows the trimmed ident, 3 shows the
                // barcode, and any other value or null shows nothing. A null item.Ident shows
                // nothing as well.
                table.AddCell(GenerateInvoiceBodyCell(model.Gtin.GetValueOrDefault() == 1 ? string.Empty : model.Gtin.GetValueOrDefault() == 2 ? item.Ident?.Trim() ?? string.Empty : model.Gtin.GetValueOrDefault() == 3 ? item.Barcode : string.Empty, 0, true, _textFont));
                // SpecPayment "V" shows only the name, cut to 24 characters. Otherwise the cell
                // shows trimmed ident and name joined by "-", with "00: " in front when
                // SpecPayment is "N". Ident " A1 ", name "Milk", unit "l" and fiscal unit code "L"
                // give "A1-Milk/l(L)". The bracketed code is added only when it is not blank after
                // trimming.
                table.AddCell(GenerateInvoiceBodyCell((model.SpecPayment == "V" ? item.Name?.Substring(0, Math.Min(item.Name.Length, 24)) : (model.SpecPayment == "N"? "00: ":string.Empty) + item.Ident?.Trim() + "-" + item.Name?.Trim()) + "/" + item.Unit?.Trim() + (!string.IsNullOrEmpty(item.UnitFiscalCode?.Trim())? "(" + item.UnitFiscalCode + ")" : ""), 2, true, _textFont));
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", model.IsInVAT ? item.PriceWithVAT : item.Price), 2, true, _textFont));
                // Quantity is always shown as a positive number. Any sign on a row appears only in
                // its total.
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", Math.Abs(item.Quantity)), 2, true, _textFont));
                // When IsRefundRelatedDocCancel is set, every line total is multiplied by -1;
                // otherwise totals keep the sign stored on the item.
                var sign = model.IsRefundRelatedDocCancel ? -1 : 1;
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", model.IsInVAT ? sign * item.TotalPriceWithVAT : sign * item.TotalPrice), 2, true, _textFont));

                i++;
            }

            // Three empty cells push the total label and amount into the last two columns.
            table.AddCell(GenerateInvoiceBodyCell("", 2, false, _textFont));
            table.AddCell(GenerateInvoiceBodyCell("", 2, false, _textFont));
            table.AddCell(GenerateInvoiceBodyCell("", 2, false, _textFont));
            // The label switches to the refund wording when either cancellation key is set.
            table.AddCell(GenerateInvoiceBodyCell(!string.IsNullOrEmpty(model.CanceledByAcKey) || !string.IsNullOrEmpty(model.CancelationLinkAcKey) ? Localizer.Loc.TotalAmountRefund_C : Localizer.Loc.TotalAmount_C, 2, false, _textFontBold));
            // MoveGetOutSumResponse.ForPay takes precedence when present. Otherwise the absolute
            // total is shown, with or without tax depending on IsInVAT. The same expression
            // reappears in GeneratePaymentsTable, so both totals agree.
            table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.ForPay : (!model.IsInVAT ? Math.Abs(model.TotalAmount) : Math.Abs(model.TotalAmountWithTax))), 2, false, _textFontBold));

            return table;

        }

        /// <summary>
        /// Tax table with one row per entry in model.Taxes (label, name, rate with a "%" sign,
        /// absolute amount), then a bold total row.
        /// </summary>
        private static IElement GenerateTaxDataTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 4, 2, 2, 2 })
            {
                WidthPercentage = 100,
                SpacingBefore = 0,
                SpacingAfter = 1,
            };
            // Overrides the SpacingBefore of 0 set in the initializer, giving 10pt above the
            // table.
            table.SpacingBefore = 10;

            PdfPCell cell = new PdfPCell()
            {
                Border = 0,
                BorderWidthBottom = 0.1f,
                PaddingBottom = 5,
                Colspan = 4,
            };

            cell.AddElement(new Paragraph(Localizer.Loc.TaxRates_C, _textFontBold));
            table.AddCell(cell);

            //Table Columns
            int i = 0;
            int[] alligns = new int[] { 0, 0, 0, 2 };
            string[] columns = new string[] { Localizer.Loc.Label_C, Localizer.Loc.Name_C, Localizer.Loc.Rate_C, Localizer.Loc.Tax_C };
            foreach (var col in columns)
            {
                table.AddCell(GenerateInvoiceHeaderCell(col, alligns[i], true));
                i++;
            }

            //Table Items
            i = 1;
            foreach (var taxs in model.Taxes)
            {
                table.AddCell(GenerateInvoiceBodyCell(taxs.FiscalCode, alligns[0], true));
                table.AddCell(GenerateInvoiceBodyCell(taxs.TaxNameFisc, alligns[1], true));
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", taxs.TaxValue) + "%", alligns[2], true));
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", Math.Abs(taxs.TaxAmount)), alligns[3], true));
                i++;
            }

            table.AddCell(GenerateInvoiceBodyCell("", 2, false, _textFont));
            table.AddCell(GenerateInvoiceBodyCell("", 2, false, _textFont));
            table.AddCell(GenerateInvoiceBodyCell(Localizer.Loc.TotalTaxAmount_C, 2, false, _textFontBold));
            // The total is the absolute value of the summed signed amounts. Amounts of 20 and -5
            // therefore give 15, even though the rows above show 20.00 and 5.00.
            table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", model.Taxes != null ? Math.Abs(model.Taxes.Sum(s => s.TaxAmount)) : 0), 2, false, _textFontBold));

            return table;

        }

        /// <summary>
        /// Two-column payment summary at 60% width, aligned left. It lists the total, the advance
        /// payment rows, one row per fiscal group of non-refund payments, the refund sum and the
        /// remaining amount. Apart from the caption, the rows are added only when payment methods
        /// exist.
        /// </summary>
        private static IElement GeneratePaymentsTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 6, 4 })
            {
                WidthPercentage = 60,
                SpacingBefore = 0,
                SpacingAfter = 1,
                HorizontalAlignment = Element.ALIGN_LEFT
            };
            // Replaces the SpacingBefore of 0 from the initializer with 5pt.
            table.SpacingBefore = 5;

            PdfPCell cell = new PdfPCell()
            {
                Border = 0,
                BorderWidthBottom = 0.1f,
                PaddingBottom = 5,
                Colspan = 4,
            };

            cell.AddElement(new Paragraph(Localizer.Loc.PaymentType_C, _textFontBold));
            table.AddCell(cell);


            if (model.PaymentMethod != null && model.PaymentMethods.Count > 0)
            {


                // Non-refund payments are grouped by FiscalGroup into one row each. The row takes
                // its other fields from the group's first member and sums Amount, so payments of
                // 100 and 50 in the same group show as 150.00. The query runs lazily, when the
                // foreach below enumerates it.
                IEnumerable<InvoicePaymentMethodDataViewModel> groups = model.PaymentMethods
                    .Where(w => w.IsRefund == false)
               .GroupBy(g => g.FiscalGroup)
               .Select(t => new InvoicePaymentMethodDataViewModel()
               {
                   FiscalGroup = t.Key,
                   AcPayMethod = t.FirstOrDefault() != null ? t.First().AcPayMethod : string.Empty,
                   Name = t.FirstOrDefault() != null ? t.First().Name : string.Empty,
                   Code = t.FirstOrDefault() != null ? t.First().Code : string.Empty,
                   PaymentGroup = t.FirstOrDefault() != null ? t.First().PaymentGroup : string.Empty,
                   IsRefund = t.FirstOrDefault() != null ? t.First().IsRefund : false,
                   Amount = t.Sum(item => item.Amount)
               });

                table.AddCell(GenerateInvoiceBodyCell(!string.IsNullOrEmpty(model.CanceledByAcKey) || !string.IsNullOrEmpty(model.CancelationLinkAcKey) ? Localizer.Loc.TotalAmountRefund_C + ":": Localizer.Loc.TotalAmount_C + ":", 0, true, _textFontBold));
                table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.ForPay : (!model.IsInVAT ? Math.Abs(model.TotalAmount) : Math.Abs(model.TotalAmountWithTax))), 2, true, _textFontBold));

                // Advance rows use the last "A" entry chosen in Generate: its amount, then its tax
                // amount, both as absolute values.
                if (_lastPositiveAdvPay != null)
                {
                    table.AddCell(GenerateInvoiceBodyCell(Localizer.Loc.PaidInAdvance_C, 0, false, _textFontBold));
                    table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", Math.Abs(_lastPositiveAdvPay.Amount)), 2, false, _textFontBold));

                    table.AddCell(GenerateInvoiceBodyCell(Localizer.Loc.VatInAdvance_C, 0, true, _textFontBold));
                    table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", Math.Abs(_lastPositiveAdvPay.TaxAmount)), 2, true, _textFontBold));
                }

                foreach (var group in groups)
                {
                    table.AddCell(GenerateInvoiceBodyCell(group.FiscalGroup, 0, true, _textFontBold));
                    table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", Math.Abs(group.Amount)), 2, true, _textFontBold));
                }


                // All refund payments are combined into a single row whose value is the absolute
                // value of their summed amounts.
                if (model.PaymentMethods.Any(a => a.IsRefund == true))
                {
                    var refData = model.PaymentMethods.Where(w => w.IsRefund == true).ToList();
                    table.AddCell(GenerateInvoiceBodyCell(Localizer.Loc.Refund_C, 0, true, _textFontBold));
                    table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", refData != null ? Math.Abs(refData.Sum(s => s.Amount)) : 0), 2, true, _textFontBold));
                }
                // Whenever any advance payment entry exists, the remaining amount is printed as a
                // fixed 0.00.
                if (model.MoveAdvancePayment != null && model.MoveAdvancePayment.Count > 0)
                {
                    table.AddCell(GenerateInvoiceBodyCell(Localizer.Loc.RemainingToPay_C, 0, true, _textFontBold));
                    table.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", 0), 2, true, _textFontBold));
                }

            }



            return table;

        }

        #region Methods

        /// <summary>
        /// Builds a "Title: value" paragraph, with the title in the bold font and the value in the
        /// regular font. An empty or null title drops the label and its colon. The outer paragraph
        /// has a leading of 1, and the inner one a multiplied leading of 1.3.
        /// </summary>
        private static Paragraph CreateCellParagraphData(string title, string value)
        {
            Paragraph outerP = new Paragraph(1f);
            Paragraph innerP = new Paragraph();
            innerP.MultipliedLeading = _textLeading;
            innerP.Add(new Phrase(!string.IsNullOrEmpty(title) ? title + ": " : string.Empty, _textFontBold));
            innerP.Add(new Phrase(value, _textFont));
            outerP.Add(innerP);

            return outerP;
        }

        /// <summary>
        /// Wraps a ready-made paragraph in a borderless cell with 5pt top and bottom padding and an
        /// optional 0.1pt bottom rule. The paragraph keeps the fonts already set on its phrases.
        /// </summary>
        private static PdfPCell GenerateBodyCell(Paragraph text, int horizontalAlignment = 0, bool borderBottom = false, iTextSharp.text.Font font = null, int verticalAlignment = Element.ALIGN_MIDDLE)
        {
            PdfPCell cell = new PdfPCell()
            {
                Border = 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = verticalAlignment,
                PaddingTop = 5,
                PaddingBottom = 5,
                BorderWidthBottom = borderBottom ? 0.1f : 0f,
            };

            cell.AddElement(text);
            return cell;

        }

        /// <summary>
        /// Text cell with tighter 2pt padding. A null font falls back to _textFont. The paragraph
        /// gets the same alignment as the cell, because in iText content added with AddElement
        /// follows the element's own alignment rather than the cell's.
        /// </summary>
        private static PdfPCell GenerateSubBodyCell(string text, int horizontalAlignment = 0, bool borderBottom = false, iTextSharp.text.Font font = null, int verticalAlignment = Element.ALIGN_MIDDLE)
        {
            PdfPCell cell = new PdfPCell()
            {
                Border = 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = verticalAlignment,
                PaddingTop = 2,
                PaddingBottom = 2,
                BorderWidthBottom = borderBottom ? 0.1f : 0f,
            };

            cell.AddElement(new Paragraph(text, font == null ? _textFont : font) { MultipliedLeading = _textLeadingSmall, Alignment = horizontalAlignment });

            return cell;
        }

        /// <summary>
        /// The invoice tables go through this wrapper to get header cells.
        /// </summary>
        private static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = 0, bool borderBottom = false)
        {
            return GenerateHeaderCell(text, horizontalAlignment, borderBottom);
        }

        /// <summary>
        /// Bold header cell built with the paragraph in the constructor. Used this way, iText
        /// applies the cell's HorizontalAlignment to the text.
        /// </summary>
        private static PdfPCell GenerateHeaderCell(string text, int horizontalAlignment = 0, bool borderBottom = false)
        {
            PdfPCell cell = new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,

                BorderWidthBottom = borderBottom ? 0.1f : 0f
            };

            return cell;
        }

        /// <summary>
        /// Sub-body cell aligned to the top, so a row whose name wraps onto several lines keeps its
        /// other cells at the top edge.
        /// </summary>
        private static PdfPCell GenerateInvoiceBodyCell(string text, int horizontalAlignment = 0, bool borderBottom = false, iTextSharp.text.Font font = null)
        {
            PdfPCell cell = GenerateSubBodyCell(text, horizontalAlignment, borderBottom, font);
            cell.VerticalAlignment =  Element.ALIGN_TOP ;

            return cell;
        }

        /// <summary>
        /// Encodes the text as a 100x100 pixel QR code with no quiet-zone margin and converts it to
        /// PNG bytes for iText. The image is then scaled to fit within 40mm by 40mm, about 113.4
        /// points, keeping its aspect ratio. Returns null for an empty or null string.
        /// </summary>
        private static iTextSharp.text.Image GetQRImage(string qrCode)
        {
            if (string.IsNullOrEmpty(qrCode))
                return null;

            var barcodeWriter = new BarcodeWriter()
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


            var bmp = new Bitmap(barcodeWriter.Write(qrCode));

            var pdfImageBarcode = iTextSharp.text.Image.GetInstance(ImageHelper.ToBytes(bmp, ImageFormat.Png));
            pdfImageBarcode.SpacingBefore = 5f;
            pdfImageBarcode.ScaleToFit(Utilities.MillimetersToPoints(40), Utilities.MillimetersToPoints(40));
            pdfImageBarcode.Alignment = Element.ALIGN_CENTER;

            return pdfImageBarcode;
        }

        /// <summary>
        /// Builds a centred "=== text ===" rule. The six non-fiscal types always use the "not a
        /// fiscal account" wording. Other types show the fiscal bill heading, or the end-of-invoice
        /// wording when isLast is true.
        /// </summary>
        private static Paragraph CreateTitleParagraph(InvoiceReportViewModel model, bool isLast = false)
        {
            Paragraph title = new Paragraph();

            title.Alignment = Element.ALIGN_CENTER;
            if (model.InvoiceDocumentType == "IC" || model.InvoiceDocumentType == "ICC" || model.InvoiceDocumentType == "TI" || model.InvoiceDocumentType == "TCI" || model.InvoiceDocumentType == "PI" || model.InvoiceDocumentType == "PCI")
            {
                title.Add(new Chunk("============================================ "+ Localizer.Loc.ThisIsNotAFiscalAccount_C + " ===========================================", _textFont));
            }
            else
            {
                if (isLast)
                {
                    title.Add(new Chunk("============================================ "+ Localizer.Loc.EndOfFiscalInvoice_C + " =============================================", _textFont));
                }
                else
                {
                    title.Add(new Chunk("=============================================== " + Localizer.Loc.FiscalBill_C + " ================================================", _textFont));
                }

            }

            return title;
        }

        /// <summary>
        /// Returns the localized receipt-type name padded on each side with '=' characters and two
        /// spaces. When isRefundRelatedDocCancel is true, the normal-cancel text is used whatever
        /// the type code.
        /// </summary>
        private static string GetInvoiceTypeText(string invoiceDocType, bool isRefundRelatedDocCancel)
        {
            var invoiceTypeText = string.Empty;

            if (isRefundRelatedDocCancel)
            {
                invoiceTypeText = Localizer.Loc.NormalCancel_C;
            }
            else
            {
            switch (invoiceDocType)
            {
                case "NI":
                        invoiceTypeText = Localizer.Loc.NormalInvoice_C;
                    break;
                case "NC":
                        invoiceTypeText = Localizer.Loc.NormalCancel_C;
                    break;
                case "AP":
                        invoiceTypeText = Localizer.Loc.AdvancePaymentInvoice_C;
                    break;
                case "APC":
                        invoiceTypeText = Localizer.Loc.AdvancePaymentCancelInvoice_C;
                    break;
                case "IC":
                        invoiceTypeText = Localizer.Loc.InvoiceCopy_C;
                    break;
                case "ICC":
                        invoiceTypeText = Localizer.Loc.InvoiceCancelCopy_C;
                    break;
                case "PI":
                        invoiceTypeText = Localizer.Loc.ProformaInvoice_C;
                    break;
                case "PCI":
                        invoiceTypeText = Localizer.Loc.ProformaCancelInvoice_C;
                    break;
                case "TI":
                        invoiceTypeText = Localizer.Loc.TestInvoice_C;
                    break;
                case "TCI":
                        invoiceTypeText = Localizer.Loc.TestCancelInvoice_C;
                    break;
                default:
                        invoiceTypeText = string.Empty;
                    break;
            }
            }

            // Each side gets 60 minus the text length in '='. A 14-character name gets 46 on each
            // side; an unknown code gives empty text and 60 on each side. A name longer than 60
            // characters would make the count negative, and the string constructor throws in that
            // case.
            return new string('=', 60 - invoiceTypeText.Length) + "  " + invoiceTypeText   + "  " + new string('=', 60 - invoiceTypeText.Length) ;
        }
        #endregion Methods

        #region Signature
        /// <summary>
        /// Signature block at 45% width, aligned left. A label cell sits beside an empty cell whose
        /// bottom rule is the line to sign on.
        /// </summary>
        private static IElement GenerateSignature()
        {
            PdfPTable table = new PdfPTable(new float[] { 2.5f, 7.5f })
            {
                WidthPercentage = 45,
                SpacingBefore = 10,
                SpacingAfter = 5,
                HorizontalAlignment=0

        };
            table.AddCell(GenerateInvoiceBodyCell(Localizer.Loc.BuyerSignature_C + ":", 6, false, _textFont));
            table.AddCell(GenerateInvoiceBodyCell("", 1, true)); 

            return table;
        }
        #endregion Signature

        #endregion Form
    }
}
