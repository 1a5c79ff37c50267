/*
 * Builds a fiscal cash-register receipt as a PDF byte array sized for a narrow roll printer.
 * Generate picks the page width and font sizes from the paper size and stores them, with the last
 * advance payments, in thread-static fields. It then stacks the sections built by the Generate*
 * helpers into one borderless cell of a single-column table. The helpers read those fields instead
 * of taking parameters, so they only work after Generate has set them on the same thread.
 * CreateTitleParagraph also records the receipt kind in _invoiceType, which Generate reads after
 * the top section is built to decide whether to repeat the non-fiscal banner.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using static LanreVex_Data.Localizations.Localizer;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

namespace LanreVex.BackOffice.PdfReports
{
    /// <summary>
    /// Класа за генериране на фискална касова бележка в PDF формат
    /// </summary>
    public class CashRegisterInvoiceRSSmallNew
    {
        /// <summary>
        /// Цвят на сенка
        /// </summary>
        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        /// <summary>
        /// Параметър за височина на текст
        /// </summary>
        private static float _textLeading = 1.3f;
        /// <summary>
        /// Line-spacing multiplier applied by GenerateBodyCell to every body paragraph: the leading
        /// equals the font size, so a 5.4 pt font gets 5.4 pt between baselines.
        /// </summary>
        private static float _textLeadingSmall = 1f;
        /// <summary>
        /// Шрифт за нормален текст
        /// </summary>
        [ThreadStatic]
        private static Font _textFont;
        /// <summary>
        /// Шрифт за нормален удебелен текст
        /// </summary>
        [ThreadStatic]
        private static Font _textFontBold;
        /// <summary>
        /// Шрифт за малък текст
        /// </summary>
        [ThreadStatic]
        private static Font _textFontSmall;
        /// <summary>
        /// Шрифт за среден текст
        /// </summary>
        [ThreadStatic]
        private static Font _textMediumFont;
        /// <summary>
        /// Шрифт за среден удебелен текст
        /// </summary>
        [ThreadStatic]
        private static Font _textMediumFontBold;
        /// <summary>
        /// Шрифт за голям текст
        /// </summary>
        [ThreadStatic]
        private static Font _largeFont;
        /// <summary>
        /// Шрифт за голям удебелен текст
        /// </summary>
        [ThreadStatic]
        private static Font _largeFontBold;

        /// <summary>
        /// All of these static fields are set per call by Generate and then read by the helpers.
        /// They are kept per thread, so receipts generated at the same time on different threads
        /// do not share paper size, fonts or advance payments.
        /// </summary>
        [ThreadStatic]
        private static string _invoiceType;
        /// <summary>
        /// Paper size passed to Generate. Helpers compare it with "printer_80" to size the QR code
        /// and ruling lines; any other value gets the narrow-printer variant.
        /// </summary>
        [ThreadStatic]
        private static string _paperSize;
        /// <summary>
        /// Last entry of type "A" in the model's advance payment list, in list order, or null. Its
        /// code and time are printed near the bottom of the receipt.
        /// </summary>
        [ThreadStatic]
        private static InvoiceAdvancePaymentMethodDataViewModel _lastPositiveAdvPay;
        /// <summary>
        /// Last entry of type "G" in the model's advance payment list, or null.
        /// GenerateInvoiceTopData prints it as the reference document when the receipt is not a
        /// copy.
        /// </summary>
        [ThreadStatic]
        private static InvoiceAdvancePaymentMethodDataViewModel _lastNegativeAdvPay;

        /// <summary>
        /// Метод за генериране на възстановка на касова бележка в PDF формат
        /// </summary>
        /// <param name="model">Модел за данни на касова бележка</param>
        /// <param name="paperSize">Размер на хартията на бележка</param>
        /// <returns>Масив от байтове на генерирания PDF файл</returns>
        public static byte[] Generate(InvoiceReportViewModel model, string paperSize, bool isVATObligee)
        {
            // A null model yields null rather than an empty PDF, so callers must check the result
            // before writing it out.
            if (model == null)
            {
                return null;
            }

            using (MemoryStream outputStream = new MemoryStream())
            {
                var pageWidth = 0;
                var baseFontSize = (float)0;
                var firstLevelDataFontSize = (float)0;
                var secondLevelDataFontSize = (float)0;
                var smallFontSize = (float)0;
                var defaultRightMargin = 0;
                // Stored before any helper runs, because every helper reads _paperSize instead of
                // receiving it as an argument.
                _paperSize = paperSize;

                // "printer_80" gives a 72 mm page with 14/8.7/6.8/6 pt fonts and 18 pt side
                // margins. "printer_58" and any unknown value, including null, fall back to 57 mm
                // with 12/8.3/5.4/5 pt fonts and 13 pt margins.
                switch(paperSize)
                {
                    case "printer_58":
                        pageWidth = 57;
                        baseFontSize = (float)12;
                        firstLevelDataFontSize = (float)5.4;
                        secondLevelDataFontSize = (float)8.3;
                        smallFontSize = (float)5;
                        defaultRightMargin = 13;
                        break;
                    case "printer_80":
                        pageWidth = 72;
                        baseFontSize = (float)14;
                        firstLevelDataFontSize = (float)6.8;
                        secondLevelDataFontSize = (float)8.7;
                        smallFontSize = (float)6;
                        defaultRightMargin = 18;
                        break;
                    default:
                        pageWidth = 57;
                        baseFontSize = (float)12;
                        firstLevelDataFontSize = (float)5.4;
                        secondLevelDataFontSize = (float)8.3;
                        smallFontSize = (float)5;
                        defaultRightMargin = 13;
                        break;
                }

                // Both fields are recomputed on every call, including being cleared to null, so
                // values from an earlier receipt on the same thread never carry over.
                if (model.MoveAdvancePayment != null && model.MoveAdvancePayment.Count() > 0)
                {
                    // Any guards Last, which throws when no element matches. When several entries
                    // share a type, the one latest in list order wins.
                    _lastPositiveAdvPay = model.MoveAdvancePayment.Any(x => x.Type == "A") ? model.MoveAdvancePayment.Last(x => x.Type == "A") : null;
                    _lastNegativeAdvPay = model.MoveAdvancePayment.Any(x => x.Type == "G") ? model.MoveAdvancePayment.Last(x => x.Type == "G") : null;
                }
                else
                {
                    _lastPositiveAdvPay = null;
                    _lastNegativeAdvPay = null;
                }

                // Width is converted from millimetres (57 mm is about 161.6 pt), but the height is
                // a fixed 230 mm whatever the number of items.
                Document document = new Document(
                    new Rectangle(Utilities.MillimetersToPoints(pageWidth), Utilities.MillimetersToPoints(230)));
                // Margins are in points, not millimetres: on a 57 mm page, 13 pt per side leaves
                // about 135.6 pt of content width. The top margin is 2 pt and the bottom margin is
                // 0.
                document.SetMargins(defaultRightMargin, defaultRightMargin, 2, 0);

                PdfWriter writer = PdfWriter.GetInstance(document, outputStream);
                writer.PageEvent = new InvoiceWiterEvents();

                // Fonts are created per call from the sizes chosen above. Every helper reads them,
                // and GenerateBodyCell falls back to _textFont when no font is given.
                _textFont = FontHelper.GetUnicodeFont(firstLevelDataFontSize);
                _textFontSmall = FontHelper.GetTimesNewRomanFont(smallFontSize);
                _textFontBold = FontHelper.GetUnicodeFont(firstLevelDataFontSize);
                _textMediumFont = FontHelper.GetUnicodeFont(secondLevelDataFontSize);
                _textMediumFontBold = FontHelper.GetUnicodeFont(secondLevelDataFontSize);
                _largeFont = FontHelper.GetUnicodeFont(baseFontSize);
                _largeFontBold = FontHelper.GetUnicodeFont(baseFontSize);

                // Keeps document.Close from closing the memory stream, so the stream stays under
                // this method's control until its bytes have been copied out.
                writer.CloseStream = false;
                document.Open();

                PdfPTable tableContainer = new PdfPTable(1) { WidthPercentage = 100 };
                PdfPCell signBody = new PdfPCell { Border = 0 };

                // The top section must be built first: it calls CreateTitleParagraph, which sets
                // _invoiceType, and the check below depends on that value.
                signBody.AddElement(GenerateInvoiceTopData(model, writer));
                signBody.AddElement(GenerateSectionTitle(Loc.Articles_C));
                signBody.AddElement(GenerateInvoiceTable(model));
                signBody.AddElement(GenerateTotalsTable(model));
                // For the non-fiscal document types (IC, ICC, TI, TCI, PI, PCI), the non-fiscal
                // text is repeated in the large bold font after the totals.
                if (_invoiceType == Loc.ThisIsNotAFiscalAccount_C)
                {
                    signBody.AddElement(GenerateSectionTitle(_invoiceType, 1, true));
                }
                signBody.AddElement(GenerateTaxDataTable(model));
                signBody.AddElement(GenerateTaxTotalsTable(model));
                signBody.AddElement(GenerateFiscalizationTable(model));
                // GetQRImage returns null when QRCodeRS is empty.
                signBody.AddElement(GetQRImage(model.QRCodeRS));
                // The buyer-signature block appears only on copies (CopyNumber above zero) that
                // also have a cancellation link key, a refund-related document or its date.
                if (model.CopyNumber > 0 && (!string.IsNullOrEmpty(model.CancelationLinkAcKey) || !string.IsNullOrEmpty(model.RefundRelatedDoc) || model.RefundRelatedDocDate != null))
                {
                    signBody.AddElement(GenerateSignature());
                }
                // Closing banner. isLast switches the fiscal title to its end-of-receipt wording,
                // and the call sets _invoiceType again to the same value.
                signBody.AddElement(CreateTitleParagraph(model, true));
                if(_lastPositiveAdvPay != null)
                {
                    // SDCTime is nullable, so a missing time leaves only the fiscalization code on
                    // the second line.
                    signBody.AddElement(new Paragraph(new Chunk($"{Loc.LastDownPaymentInvoice_C}: \n{_lastPositiveAdvPay.FiscalizationCode} {_lastPositiveAdvPay.SDCTime?.ToString(Loc.DateFormat)}", _textFontSmall)));  
                }
                signBody.AddElement(new Paragraph(new Chunk(model.DefaultNote, _textFontSmall)));
                // The same "N" value also prefixes each item line with "00: " in
                // GenerateInvoiceTable.
                if (model.SpecPayment == "N")
                {
                    signBody.AddElement(new Paragraph(new Chunk(Loc.TrafficFreeOfCharge_C, _textFontSmall)));
                }
                tableContainer.AddCell(signBody);
                document.Add(tableContainer);

                document.Close();

                // The bytes are copied only after document.Close, because the PDF trailer and
                // cross-reference table are written when the document closes.
                byte[] buffer = outputStream.ToArray();
                outputStream.Position = 0;
                outputStream.Dispose();
                writer.Close();

                return buffer;
            }
        }

        /// <summary>
        /// Builds a centered banner line and records the receipt kind in _invoiceType as a side
        /// effect, so the call order matters to Generate. Six document types get the non-fiscal
        /// text. Every other type, including null, gets the fiscal title, or its end-of-receipt
        /// wording when isLast is true. The fixed runs of '=' pad the text toward the paper width.
        /// </summary>
        private static Paragraph CreateTitleParagraph(InvoiceReportViewModel model, bool isLast = false)
        {
            Paragraph titleParagraph = new Paragraph();
            // Alignment 1 is iText's center alignment.
            titleParagraph.Alignment = 1;

            if (model.InvoiceDocumentType == "IC" ||
                model.InvoiceDocumentType == "ICC" ||
                model.InvoiceDocumentType == "TI" ||
                model.InvoiceDocumentType == "TCI" ||
                model.InvoiceDocumentType == "PI" ||
                model.InvoiceDocumentType == "PCI")
            {
                _invoiceType = Loc.ThisIsNotAFiscalAccount_C;
                titleParagraph.Add(new Chunk((_paperSize == "printer_80" ? "======= " : "======= ") + Loc.ThisIsNotAFiscalAccount_C + (_paperSize == "printer_80" ? " ======" : " ======"), _textFont));
            }
            else
            {
                _invoiceType = Loc.FiscalBill_C;
                if (isLast)
                {
                    titleParagraph.Add(new Chunk((_paperSize == "printer_80" ? "======== " : "======== ") + Loc.EndOfFiscalInvoice_C + (_paperSize == "printer_80" ? " =========" : " ========"), _textFont));
                }
                else
                {
                    titleParagraph.Add(new Chunk((_paperSize == "printer_80" ? "=========== " : "=========== ") + Loc.FiscalBill_C + (_paperSize == "printer_80" ? " ===========" : " ==========="), _textFont));
                }
            }

            return titleParagraph;
        }

        /// <summary>
        /// Метод за генериране на PDF файл на фискална касова бележка
        /// </summary>
        /// <param name="model">Модел за данни на касова бележка</param>
        /// <param name="writer">iTextSharp PdfWriter</param>
        /// <returns>Елемент за генериран PDF файл на фискална касова бележка</returns>
        private static IElement GenerateInvoiceTopData(InvoiceReportViewModel model, PdfWriter writer)
        {
            // Single-column outer table: document type note, title banner, a label/value grid,
            // then the document type line.
            PdfPTable itemTable = new PdfPTable(1) { WidthPercentage = 100 };

            itemTable.AddCell(GenerateBodyCell(model.DocTypeNote, 0, false, _textFontSmall, 5));

            PdfPCell cell = new PdfPCell(CreateTitleParagraph(model)) { HorizontalAlignment = 1, Border = 0 };
            itemTable.AddCell(cell);

            PdfPCell signBody = new PdfPCell { HorizontalAlignment = 0, Border = 0, PaddingTop = 5 };
            // Label/value grid with a 4:6 width ratio. Rows that need a different split are nested
            // tables placed in a cell spanning both columns.
            PdfPTable tableSingBody = new PdfPTable(new float[] { 4, 6 }) { WidthPercentage = 100 };

            tableSingBody.AddCell(GenerateBodyCell(Loc.PIB_C + ":", 0, false, null, 5));
            tableSingBody.AddCell(GenerateBodyCell(model.CompanyTaxNumber, 2, false, null, 5));
            tableSingBody.AddCell(GenerateBodyCell(Loc.Company_C + ":", 0, false, null, 5));
            tableSingBody.AddCell(GenerateBodyCell(model.BusinessName, 2, false, null, 5));

            // The point of sale row uses a nested 4.8:5.2 table so the label gets more room than
            // the grid's 4:6 split allows.
            PdfPTable pointOfSaleSellerSingBody = new PdfPTable(new float[] { 4.8f, 5.2f }) { WidthPercentage = 100 };
            PdfPCell pointOfSaleSellerCell = new PdfPCell() { HorizontalAlignment = 0, Border = 0, Padding = 0, Colspan = 2 };
            pointOfSaleSellerSingBody.AddCell(GenerateBodyCell(Loc.PointOfSale_C + ":", 0, false, null, 5));
            // Location fields are printed only when FiscalStatus parses to a positive integer;
            // otherwise the value cell is empty. Convert.ToInt32 throws FormatException for
            // non-numeric text, so FiscalStatus must be empty or numeric.
            pointOfSaleSellerSingBody.AddCell(GenerateBodyCell(!string.IsNullOrEmpty(model.FiscalStatus) && Convert.ToInt32(model.FiscalStatus) > 0 ? model.FiscalisationLocation : string.Empty, 2, false, null, 5));
            pointOfSaleSellerCell.AddElement(pointOfSaleSellerSingBody);
            tableSingBody.AddCell(pointOfSaleSellerCell);

            // The 2.2:7.8 split gives the address value most of the width, so long addresses wrap
            // less.
            PdfPTable sellerAddressSingBody = new PdfPTable(new float[] { 2.2f, 7.8f }) { WidthPercentage = 100 };
            PdfPCell sellerAddressCell = new PdfPCell() { HorizontalAlignment = 0, Border = 0, Padding = 0, Colspan = 2 };
            sellerAddressSingBody.AddCell(GenerateBodyCell(Loc.Address_C + ":", 0, false, null, 4));
            sellerAddressSingBody.AddCell(GenerateBodyCell(!string.IsNullOrEmpty(model.FiscalStatus) && Convert.ToInt32(model.FiscalStatus) > 0 ? model.FiscalisationAddress : string.Empty, 2, false, null, 5));
            sellerAddressCell.AddElement(sellerAddressSingBody);
            tableSingBody.AddCell(sellerAddressCell);

            tableSingBody.AddCell(GenerateBodyCell(Loc.Municipality_C + ":", 0, false, null, 5));
            tableSingBody.AddCell(GenerateBodyCell(!string.IsNullOrEmpty(model.FiscalStatus) && Convert.ToInt32(model.FiscalStatus) > 0 ? model.FiscalisationDistrict : string.Empty, 2, false, null, 5));
            tableSingBody.AddCell(GenerateBodyCell(Loc.Cashier_C + ":", 0, false, null, 5));
            tableSingBody.AddCell(GenerateBodyCell(model.ClerkName, 2, false, null, 5));
            if (model.BuyerIdDef != null || !string.IsNullOrEmpty(model.BuyerID))
            {
                tableSingBody.AddCell(GenerateBodyCell(Loc.BuyerId_C + ":", 0, false, null, 5));
                // With a definition present, the value is "definition:ID", for example 10 and
                // "123" give "10:123". Without one, only the raw BuyerID is shown.
                tableSingBody.AddCell(GenerateBodyCell(model.BuyerIdDef == null ? (!string.IsNullOrEmpty(model.BuyerID) ? model.BuyerID : string.Empty) : model.BuyerIdDef.ToString() + ":" + model.BuyerID, 2, false, null, 5));
            }

            PdfPTable tableRsCostCenterInfo = new PdfPTable(new float[]{ 6, 4}) { WidthPercentage = 100 };
            PdfPCell costCenterCell = new PdfPCell { HorizontalAlignment = 0, Border = 0, Padding = 0, Colspan = 2 };
            // The nested cost-center table is added to the grid only when there is something to
            // show, so no empty row is left behind.
            if (model.BuyerCostCenterIdDef != null || !string.IsNullOrEmpty(model.BuyerCostCenterId))
            {
                tableRsCostCenterInfo.AddCell(GenerateBodyCell(Loc.BuyerCostCenter_C + ":", 0, false, null, 5));
                tableRsCostCenterInfo.AddCell(GenerateBodyCell(model.BuyerCostCenterIdDef == null ? (!string.IsNullOrEmpty(model.BuyerCostCenterId) ? model.BuyerCostCenterId : string.Empty) : model.BuyerCostCenterIdDef.ToString() + ":" + model.BuyerCostCenterId, 2, false, null, 5));
                costCenterCell.AddElement(tableRsCostCenterInfo);
                tableSingBody.AddCell(costCenterCell);
            }
            tableSingBody.AddCell(GenerateBodyCell($"{Loc.ESIRNumber_C}:", 0, false, null, 5));
            // AppSettings.Get returns null for a missing key, so a missing number or version
            // leaves only the "/" separator or one side of it.
            tableSingBody.AddCell(GenerateBodyCell($"{ConfigurationManager.AppSettings.Get("ESIRNumber")}/{ConfigurationManager.AppSettings.Get("ESIRVersion")}", 2, false, null, 5));
            PdfPTable refInfoSingBody = new PdfPTable(new float[] { 3, 7 }) { WidthPercentage = 100 };
            PdfPCell refInfoCell = new PdfPCell() { HorizontalAlignment = 0, Border = 0, Padding = 0, Colspan = 2 };
            // Reference rows come from the first source that applies: the receipt's own code and
            // time for copies; otherwise the last "G" advance payment; otherwise a cancellation
            // link; otherwise a refund-related document. Negative CopyNumber values fail every
            // branch that tests for zero and get no reference rows.
            if (model.CopyNumber > 0)
            {
                refInfoSingBody.AddCell(GenerateBodyCell(Loc.RefNumber_C + ":", 0, false, null, 5));
                refInfoSingBody.AddCell(GenerateBodyCell(model.FiscalizationCode, 2, false, null, 5));
                refInfoCell.AddElement(refInfoSingBody);
                tableSingBody.AddCell(refInfoCell);
                tableSingBody.AddCell(GenerateBodyCell(Loc.RefTime_C + ":", 0, false, null, 5));
                tableSingBody.AddCell(GenerateBodyCell(model.SDCTime?.ToString(Loc.DateTimeFormatFull), 2, false, null, 5));
            }
            else if (model.CopyNumber == 0 && _lastNegativeAdvPay != null)
            {
                refInfoSingBody.AddCell(GenerateBodyCell(Loc.RefNumber_C + ":", 0, false, null, 5));
                refInfoSingBody.AddCell(GenerateBodyCell(_lastNegativeAdvPay.FiscalizationCode, 2, false, null, 5));
                refInfoCell.AddElement(refInfoSingBody);
                tableSingBody.AddCell(refInfoCell);
                tableSingBody.AddCell(GenerateBodyCell(Loc.RefTime_C + ":", 0, false, null, 5));
                tableSingBody.AddCell(GenerateBodyCell(_lastNegativeAdvPay.SDCTime?.ToString(Loc.DateTimeFormatFull), 2, false, null, 5));
            }
            else
            {
                if (model.CopyNumber == 0 && (!string.IsNullOrEmpty(model.CancelationLinkAcKey) || !string.IsNullOrEmpty(model.CanceledByAcKey)))
                {
                    refInfoSingBody.AddCell(GenerateBodyCell(Loc.RefNumber_C + ":", 0, false, null, 5));
                    // The number and the time below fall back independently: each uses the
                    // canceled-invoice value when present, else the canceled-by value.
                    refInfoSingBody.AddCell(GenerateBodyCell(!string.IsNullOrEmpty(model.CanceledInvoiceFiscalNumber) ? model.CanceledInvoiceFiscalNumber : model.CanceledByInvoiceFiscalNumber, 2, false, null, 5));
                    refInfoCell.AddElement(refInfoSingBody);
                    tableSingBody.AddCell(refInfoCell);
                    tableSingBody.AddCell(GenerateBodyCell(Loc.RefTime_C + ":", 0, false, null, 5));
                    tableSingBody.AddCell(GenerateBodyCell(model.CanceledInvoiceSDCTime?.ToString(Loc.DateTimeFormatFull) ?? model.CanceledByInvoiceSDCTime?.ToString(Loc.DateTimeFormatFull), 2, false, null, 5));
                }
                else
                {
                    if (model.CopyNumber == 0 && (!string.IsNullOrEmpty(model.RefundRelatedDoc) || model.RefundRelatedDocDate != null))
                    {
                        refInfoSingBody.AddCell(GenerateBodyCell(Loc.RefNumber_C + ":", 0, false, null, 5));
                        refInfoSingBody.AddCell(GenerateBodyCell(model.RefundRelatedDoc, 2, false, null, 5));
                        refInfoCell.AddElement(refInfoSingBody);
                        tableSingBody.AddCell(refInfoCell);
                        tableSingBody.AddCell(GenerateBodyCell(Loc.RefTime_C + ":", 0, false, null, 5));
                        tableSingBody.AddCell(GenerateBodyCell(model.RefundRelatedDocDate?.ToString(Loc.DateTimeFormatFull), 2, false, null, 5));
                    }
                }
            }

            signBody.AddElement(tableSingBody);

            itemTable.AddCell(signBody);

            Paragraph itemRefundTypeParagraph = new Paragraph();
            // A refund-related cancellation overrides the document type and always prints the
            // cancel wording.
            itemRefundTypeParagraph.Add(new Chunk(GetInvoiceTypeText(model.InvoiceDocumentType, model.IsRefundRelatedDocCancel), _textFont));

            PdfPCell itemRefundTypeCell = new PdfPCell(itemRefundTypeParagraph) { HorizontalAlignment = 1, Border = 0 };
            itemTable.AddCell(itemRefundTypeCell);

            return itemTable;
        }

        /// <summary>
        /// Two-row table holding the title and a centered rule of '=' characters.
        /// horizontalAlignment uses iText values: 0 left, 1 center, 2 right.
        /// </summary>
        private static IElement GenerateSectionTitle(string title, int horizontalAlignment = 0, bool isLargeFont = false)
        {
            PdfPTable titleTable = new PdfPTable(1)
            {
                WidthPercentage = 100,
                SpacingAfter = 0
            };

            // The large bold font is used only for the repeated non-fiscal notice; section titles
            // use the normal text font.
            titleTable.AddCell(GenerateBodyCell(title, horizontalAlignment, false, isLargeFont ? _largeFontBold : _textFont));

            titleTable.AddCell(GenerateBodyCell(_paperSize == "printer_80" ? "=======================================" : "=======================================", 1, false, null));

            return titleTable;
        }
        /// <summary>
        /// Метод за генериране на таблица с артикули към касова бележка
        /// </summary>
        /// <param name="model">Модел за данни на касова бележка</param>
        /// <returns>Елемент за генериран PDF файл със сумарна информация за артикулите към касова бележка</returns>
        private static IElement GenerateInvoiceTable(InvoiceReportViewModel model)
        {
            // Four columns with a 2.6:1.6:2.6:3 ratio. Each item takes two rows: a full-width
            // description, then price (spanning two columns), quantity and total.
            PdfPTable itemTable = new PdfPTable(new float[] { 2.6f, 1.6f, 2.6f, 3f });
            itemTable.WidthPercentage = 100;
            itemTable.SpacingBefore = 1;

            // Header alignments: the name and price headers are left, the quantity and total
            // headers are right.
            int[] headerAlign = new int[] { 0, 0, 2, 2 };

            int x = 0;
            foreach (string column in new List<string>() { Loc.Title_C, Loc.Price_C, Loc.Qty_C, Loc.Total_C })
            {
                itemTable.AddCell(GenerateInvoiceHeaderCell(column, headerAlign[x]));
                x++;
            }

            x = 1;
            foreach (InvoiceItemDataViewModel item in model.Items)
            {
                // With SpecPayment "V", the description is the name cut to 24 characters.
                // Otherwise it is "ident-name", prefixed with "00: " when SpecPayment is "N". Unit
                // and VAT code follow: Ident "A1", Name "Milk", Unit "l", VatFiscalCode "B" gives
                // "A1-Milk/l(B)". A null Name under "V" skips Substring and adds nothing.
                PdfPCell itemCellIdent = GenerateInvoiceBodyCell(
                    (model.SpecPayment == "V" ? item.Name?.Substring(0,Math.Min(item.Name.Length, 24)) : (model.SpecPayment == "N" ? "00: " : string.Empty) + item.Ident?.Trim() + "-" + item.Name?.Trim()) +
                    "/" + item.Unit?.Trim() +
                    (!string.IsNullOrEmpty(item.VatFiscalCode?.Trim()) ? "(" + item.VatFiscalCode?.Trim() + ")" : ""), 0, false, _textFont);
                itemCellIdent.Colspan = 4;
                itemCellIdent.Border = 0;
                itemTable.AddCell(itemCellIdent);
                
                // IsInVAT selects the VAT-inclusive price. "{0:n2}" formats with the current
                // culture's separators, so 1234.5 prints as "1,234.50" under en-US.
                PdfPCell itemCell2 = GenerateInvoiceBodyCell(string.Format("{0:n2}", model.IsInVAT ? item.PriceWithVAT : item.Price), 1, false, _textFont);
                itemCell2.Colspan = 2;
                itemCell2.Border = 0;
                itemTable.AddCell(itemCell2);
                // Quantity is always printed without its sign; only the line total below changes
                // sign.
                itemTable.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", Math.Abs(item.Quantity)), 2, false, _textFont));


                // Если фактурата е информация за сторнираща ще и направим общо сумите отрицателни.
                int multiCoef = (model.IsRefundRelatedDocCancel) ? -1 : 1;
                // The multiplier makes cancellation totals print negative, for example a 12.50
                // line total prints as -12.50. The price and quantity above are not changed.
                itemTable.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", model.IsInVAT ? multiCoef * item.TotalPriceWithVAT : multiCoef * item.TotalPrice), 2, false, _textFont));
                x++;
            }

            PdfPCell itemCellFooter = GenerateInvoiceBodyCell(_paperSize == "printer_80" ? "---------------------------------------" : "---------------------------------------", 1, false);
            itemCellFooter.Colspan = 4;
            itemCellFooter.Border = 0;
            itemTable.AddCell(itemCellFooter);

            return itemTable;
        }
        /// <summary>
        /// Метод за генериране на таблица с данни за плащане на касова бележка
        /// </summary>
        /// <param name="model">Модел за данни на касова бележка</param>
        /// <returns>Елемент за генериран PDF файл със сумарна информация за плащане на касова бележка</returns>
        private static IElement GenerateTotalsTable(InvoiceReportViewModel model)
        {
            PdfPTable totalsTable = new PdfPTable(new float[] { 6, 4 }) { WidthPercentage = 100, SpacingBefore = 0.8f };
            totalsTable.AddCell(GenerateBodyCell(Loc.TotalAmount_C + ":"));
            // Precedence: the response's ForPay amount when present (printed with its own sign),
            // else the absolute total with tax when IsInVAT, else the absolute total without tax.
            totalsTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.ForPay : model.IsInVAT ? Math.Abs(model.TotalAmountWithTax) : Math.Abs(model.TotalAmount)), 2));

            if (model.PaymentMethod != null && model.PaymentMethods.Count > 0)
            {
                // Non-refund payments are merged by FiscalGroup. Each group keeps its first
                // member's fields and sums the amounts: payments of 10.00 and 5.50 in one group
                // print as a single 15.50 row.
                List<InvoicePaymentMethodDataViewModel> fiscalPayment = model.PaymentMethods.Where(w => !w.IsRefund).GroupBy(g => g.FiscalGroup).Select(t => new InvoicePaymentMethodDataViewModel()
                {
                    FiscalGroup = t.Key,
                    AcPayMethod = t.FirstOrDefault() != null ? t.First().AcPayMethod : string.Empty,
                    Name = t.FirstOrDefault() != null ? t.First().Name : string.Empty,
                    Code = t.FirstOrDefault() != null ? t.First().Code : string.Empty,
                    PaymentGroup = t.FirstOrDefault() != null ? t.First().PaymentGroup : string.Empty,
                    IsRefund = t.FirstOrDefault() != null ? t.First().IsRefund : false,
                    Amount = t.Sum(item => item.Amount)
                }).ToList();

                // Overwrites the caller's model list with only the "A" entries. Generate has
                // already picked the last "A" and "G" entries, but a later call with the same
                // model will no longer see any "G" entries.
                model.MoveAdvancePayment = model.MoveAdvancePayment?.Where(x => x.Type == "A").ToList();

                if (model.MoveAdvancePayment != null && model.MoveAdvancePayment.Count > 0)
                {
                    totalsTable.AddCell(GenerateBodyCell(Loc.PaidInAdvance_C));
                    // Advance amount and advance VAT are both summed over the filtered "A" entries
                    // and printed without sign.
                    totalsTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", Math.Abs(model.MoveAdvancePayment.Sum(s => s.Amount))), 2));
                    totalsTable.AddCell(GenerateBodyCell(Loc.VatInAdvance_C));
                    totalsTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", Math.Abs(model.MoveAdvancePayment.Sum(s => s.TaxAmount))), 2));
                }

                foreach (InvoicePaymentMethodDataViewModel j in fiscalPayment)
                {
                    totalsTable.AddCell(GenerateBodyCell(j.FiscalGroup));
                    totalsTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", Math.Abs(j.Amount)), 2));
                }

                // Refund payments are not grouped: all of them are added into one refund row.
                if (model.PaymentMethods.Any(a => a.IsRefund))
                {
                    List<InvoicePaymentMethodDataViewModel> refund = model.PaymentMethods.Where(w => w.IsRefund).ToList<InvoicePaymentMethodDataViewModel>();
                    totalsTable.AddCell(GenerateBodyCell(Loc.Refund_C));
                    totalsTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", refund != null ? Math.Abs(refund.Sum(s => s.Amount)) : decimal.Zero), 2));
                }

                if (model.MoveAdvancePayment != null && model.MoveAdvancePayment.Count > 0)
                {
                    totalsTable.AddCell(GenerateBodyCell(Loc.RemainingToPay_C));
                    // When advances exist, the remaining amount is always printed as a fixed 0.00,
                    // not computed from the totals.
                    totalsTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", 0), 2));
                }
            }

            PdfPCell tableFooter = GenerateBodyCell(_paperSize == "printer_80" ? "=======================================" : "=======================================", 1, false);
            tableFooter.Colspan = 2;
            tableFooter.Border = 0;
            totalsTable.AddCell(tableFooter);

            return totalsTable;
        }
        /// <summary>
        /// Метод за генериране на таблица с данни за видовете данъци
        /// </summary>
        /// <param name="model">Модел за данни на касова бележка</param>
        /// <returns>Елемент за генериран PDF файл със сумарна информация за видовете данъци</returns>
        private static IElement GenerateTaxDataTable(InvoiceReportViewModel model)
        {
            // Columns for label, name, rate and tax amount. The same alignment array is used for
            // the header and for every data row, so the columns stay aligned.
            PdfPTable taxTable = new PdfPTable(new float[] { 2.2f, 2.6f, 2.5f, 2.7f }) { WidthPercentage = 100, SpacingBefore = 0, SpacingAfter = 1 };

            int[] headerAlign = new int[] { 0, 0, 0, 2 };

            int x = 0;
            foreach (string column in new List<string>() { Loc.Label_C, Loc.Name_C, Loc.Rate_C, Loc.Tax_C })
            {
                taxTable.AddCell(GenerateInvoiceHeaderCell(column, headerAlign[x]));
                x++;
            }

            // Tax lines are merged by FiscalCode. Each group keeps its first line's name and rate
            // and sums the amounts: two lines with code "X" at 20% with 1.67 and 3.33 print as one
            // row "20.00%" and "5.00".
            IEnumerable<InvoiceTaxDataViewModel> taxSummary = model.Taxes.GroupBy(g => g.FiscalCode).Select(t => new InvoiceTaxDataViewModel()
            {
                FiscalCode = t.Key,
                TaxNameFisc = t.FirstOrDefault() != null ? t.First().TaxNameFisc : string.Empty,
                TaxValue = t.FirstOrDefault() != null ? t.First().TaxValue : decimal.Zero,
                TaxAmount = t.Sum(item => item.TaxAmount)
            });

            x = 1;
            foreach (InvoiceTaxDataViewModel item in taxSummary)
            {
                taxTable.AddCell(GenerateBodyCell(item.FiscalCode, headerAlign[0]));
                taxTable.AddCell(GenerateBodyCell(item.TaxNameFisc, headerAlign[1]));
                // The rate prints with two decimals and a percent sign, for example 20 becomes
                // "20.00%".
                taxTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", item.TaxValue) + "%", headerAlign[2]));
                taxTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", Math.Abs(item.TaxAmount)), headerAlign[3]));
                x++;
            }

            PdfPCell tableFooter = GenerateInvoiceBodyCell(_paperSize == "printer_80" ? "---------------------------------------" : "---------------------------------------", 1, false);
            tableFooter.Colspan = 4;
            tableFooter.Border = 0;
            taxTable.AddCell(tableFooter);

            return taxTable;
        }
        /// <summary>
        /// Метод за генериране на таблица с данни за общо платен данък
        /// </summary>
        /// <param name="model">Модел за данни на касова бележка</param>
        /// <returns>Елемент за генериран PDF файл със сумарна информация за общо платен данък</returns>
        private static IElement GenerateTaxTotalsTable(InvoiceReportViewModel model)
        {
            PdfPTable totalsTable = new PdfPTable(new float[] { 6.5f, 3.5f }) { WidthPercentage = 100, SpacingBefore = 0.8f };
            totalsTable.AddCell(GenerateBodyCell(Loc.TotalTaxAmount_C));
            // A null Taxes collection prints 0.00. Otherwise it prints the absolute sum of all tax
            // lines, the same total as the rows above before grouping.
            totalsTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", model.Taxes != null ? Math.Abs(model.Taxes.Sum(s => s.TaxAmount)) : decimal.Zero), 2));

            PdfPCell tableFooter = GenerateBodyCell(_paperSize == "printer_80" ? "=======================================" : "=======================================", 1, false);
            tableFooter.Colspan = 2;
            tableFooter.Border = 0;
            totalsTable.AddCell(tableFooter);

            return totalsTable;
        }
        /// <summary>
        /// Метод за генериране на таблица с данни за фискализация на касова бележка
        /// </summary>
        /// <param name="model">Модел за данни на касова бележка</param>
        /// <returns>Елемент за генериран PDF файл със сумарна информация за фискализация на касова бележка</returns>
        private static IElement GenerateFiscalizationTable(InvoiceReportViewModel model)
        {
            PdfPTable fiscalTable = new PdfPTable(new float[] { 3.5f, 6.5f }) { WidthPercentage = 100, SpacingBefore = 0.8f };
            fiscalTable.AddCell(GenerateBodyCell(Loc.PFRTime_C + ":", 0, false, null, 5));
            // Originals (CopyNumber zero or below) show the fiscal device time. Copies show the
            // copy's own time instead.
            fiscalTable.AddCell(GenerateBodyCell(model.CopyNumber <= 0 ? model.SDCTime?.ToString(Loc.DateTimeFormatFull) : model.SDCTimeCopy?.ToString(Loc.DateTimeFormatFull), 2, false, null, 5));

            PdfPTable fiscalCodeTable = new PdfPTable(new float[] { 3, 7 }) { WidthPercentage = 100 };
            fiscalCodeTable.AddCell(GenerateBodyCell(Loc.PFRAccountNumberShort_C + ":", 0, false, null, 5));
            // Copies print the protection code in place of the fiscalization code.
            fiscalCodeTable.AddCell(GenerateBodyCell(model.CopyNumber > 0 ? model.ProtectionCode : model.FiscalizationCode, 2, false, null, 5));

            // Nested tables inside full-width cells let these rows use their own label/value
            // ratios (3:7 and 6:4) instead of the outer 3.5:6.5.
            PdfPCell fiscalCodeTablebody = new PdfPCell() { HorizontalAlignment = 0, Border = 0, Padding = 0, Colspan = 2 };
            fiscalCodeTablebody.AddElement(fiscalCodeTable);

            fiscalTable.AddCell(fiscalCodeTablebody);

            PdfPTable billCounterTable = new PdfPTable(new float[] { 6, 4 }) { WidthPercentage = 100 };
            billCounterTable.AddCell(GenerateBodyCell(Loc.AccountCounter_C + ":", 0, false, null, 5));
            billCounterTable.AddCell(GenerateBodyCell(model.InvoiceCounter, 2, false, null, 5));

            PdfPCell billCounterTablebody = new PdfPCell() { HorizontalAlignment = 0, Border = 0, Padding = 0, Colspan = 2 };
            billCounterTablebody.AddElement(billCounterTable);

            fiscalTable.AddCell(billCounterTablebody);

            PdfPCell tableFooter = GenerateBodyCell(_paperSize == "printer_80" ? "=======================================" : "=======================================", 1, false);
            tableFooter.Colspan = 2;
            tableFooter.Border = 0;
            fiscalTable.AddCell(tableFooter);

            return fiscalTable;
        }
        /// <summary>
        /// Метод за генериране на секция за подпис към касова бележка
        /// </summary>
        /// <returns>Елемент за генериран PDF файл с данни за подпис към касова бележка</returns>
        private static IElement GenerateSignature()
        {
            // Spacing of 10 pt before and 5 pt after leaves room around the signature line.
            PdfPTable itemTable = new PdfPTable(new float[] { 3.7f, 6.3f }) { WidthPercentage = 100, SpacingBefore = 10, SpacingAfter = 5 };
            itemTable.AddCell(GenerateBodyCell(Loc.BuyerSignature_C + ":", 6, false, _textFont));
            // An empty cell whose 0.2 pt bottom border forms the line to sign on.
            itemTable.AddCell(GenerateBodyCell("", 1, true));
            return itemTable;
        }

        /// <summary>
        /// Метод за генериране на клетка за данни
        /// </summary>
        /// <param name="text">Текст на клетка</param>
        /// <param name="horizontalAlignment">Индикато за подравняване на текста на клетка</param>
        /// <param name="borderBottom">Индикатор за долна рамка на клетка</param>
        /// <param name="font">Текст шрифт на клетка</param>
        /// <param name="verticalAlignment">Индикато за подравняване на текста на клетка</param>
        /// <returns>Клетка с посочените данни</returns>
        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = 0, bool borderBottom = false, Font font = null, int verticalAlignment = 5)
        {
            // Every body cell is borderless with 1 pt top and bottom padding. Vertical alignment
            // defaults to 5, iText's middle.
            PdfPCell itemCell = new PdfPCell()
            {
                Border = 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = verticalAlignment,
                PaddingTop = 1f,
                PaddingBottom = 1f,
            };

            itemCell.BorderWidthBottom = borderBottom ? 0.2f : 0;
            // The paragraph repeats the cell's horizontal alignment because iText uses the
            // element's own alignment, not the cell's, when content is added with AddElement. A
            // null font falls back to _textFont, which Generate must already have set.
            itemCell.AddElement(new Paragraph(text, font == null ? _textFont : font)
            {
                MultipliedLeading = _textLeadingSmall,
                Alignment = horizontalAlignment
            });

            return itemCell;
        }
        /// <summary>
        /// Метод за генериране на клетка за хедър в PDF документ
        /// </summary>
        /// <param name="text">Текст на клетка</param>
        /// <param name="horizontalAlignment">Индикато за подравняване на текста на клетка</param>
        /// <returns>Клетка с хедър за PDF документ</returns>
        private static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = 0)
        {
            return GenerateHeaderCell(text, horizontalAlignment);
        }
        /// <summary>
        /// Метод за генериране на клетка за хедър в PDF документ
        /// </summary>
        /// <param name="text">Текст на клетка</param>
        /// <param name="horizontalAlignment">Индикато за подравняване на текста на клетка</param>
        /// <returns>Клетка с хедър за PDF документ</returns>
        private static PdfPCell GenerateHeaderCell(string text, int horizontalAlignment = 0)
        {
            // Header text always uses the normal text font and is added in the cell's constructor,
            // so the cell's HorizontalAlignment applies directly.
            return new PdfPCell(new Paragraph(text, _textFont))
            {
                Border = 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = 5
            };
        }
        /// <summary>
        /// Метод за генериране на клетка за данни на артикули към касова бележка
        /// </summary>
        /// <param name="text">Текст на клетка</param>
        /// <param name="horizontalAlignment">Индикато за подравняване на текста на клетка</param>
        /// <param name="borderBottom">Индикатор за долна рамка на клетка</param>
        /// <param name="font">Текст шрифт на клетка</param>
        /// <returns>Клетка с данни на артикули към касова бележка</returns>
        private static PdfPCell GenerateInvoiceBodyCell(string text, int horizontalAlignment = 0, bool borderBottom = false, Font font = null)
        {
            // Same cell as GenerateBodyCell, but the vertical alignment 5 it sets is replaced with
            // 4.
            PdfPCell itemCell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);
            itemCell.VerticalAlignment = 4; //Middle
            return itemCell;
        }
        /// <summary>
        /// Метод за формиране на PDF файл от основно изображение
        /// </summary>
        /// <param name="base64">Изображение в 64 байтов формат</param>
        /// <param name="maxWidth">Максимална широчина на основно изображение</param>
        /// <param name="maxHeight">Максимална височина на основно изображение</param>
        /// <returns>Елемент за генериран PDF файл със клетка с основно изображение към касова бележка</returns>
        private static Image GetLogoImage(string base64, int maxWidth, int maxHeight)
        {
            // An empty input gives a blank 16x16 bitmap image instead of null, so callers always
            // receive an Image.
            if (string.IsNullOrEmpty(base64))
            {
                return Image.GetInstance((byte[])(new System.Drawing.ImageConverter().ConvertTo(new System.Drawing.Bitmap(16, 16), typeof(byte[]))));
            }

            // Convert.FromBase64String throws FormatException on malformed input.
            Image logoImage = Image.GetInstance(Convert.FromBase64String(base64));
            logoImage.SetDpi(300, 300);

            // An image smaller than the limits in both dimensions is fitted into its own size less
            // 15 pt, keeping its aspect ratio: 100x80 fits into 85x65 at scale 0.8125, giving
            // 81.25x65.
            if (logoImage.Width < maxWidth && logoImage.Height < maxHeight)
            {
                logoImage.ScaleToFit(logoImage.Width - 15, logoImage.Height - 15);
                return logoImage;
            }

            // Larger images are fitted into the limits less 15 pt: 400x200 with limits 150x100
            // fits into 135x85 at scale 0.3375, giving 135x67.5.
            logoImage.ScaleToFit(maxWidth - 15, maxHeight - 15);

            return logoImage;
        }
        /// <summary>
        /// Метод за формиране на PDF файл от QR код изображение
        /// </summary>
        /// <param name="qrCode">QR код към касова бележка</param>
        /// <returns>Елемент за генериран PDF файл с QR код към касова бележка</returns>
        private static Image GetQRImage(string qrCode)
        {
            // Returns null for an empty code, so Generate adds no QR image.
            if (string.IsNullOrEmpty(qrCode))
            {
                return null;
            }

            // Renders a 100x100 pixel QR code with no quiet-zone margin and no human-readable
            // text. The final size is set by scaling below, not by these pixels.
            var qrWriter = new BarcodeWriter
            {
                Format = ZXing.BarcodeFormat.QR_CODE,
                Options = new QrCodeEncodingOptions
                {
                    Width = 100,
                    Height = 100,
                    Margin = 0,
                    PureBarcode = true
                },
            };

            // The ZXing bitmap is passed through ImageHelper.ToBytes with the PNG format so iText
            // can load it as image bytes.
            Image qrImage = Image.GetInstance(Helpers.ImageHelper.ToBytes(
                new System.Drawing.Bitmap(qrWriter.Write(qrCode)),
                ImageFormat.Png));

            qrImage.SpacingBefore = 5;
            qrImage.SpacingAfter = 0;
            // Fits into 50 mm on 80 mm paper (about 141.7 pt) and 42 mm otherwise (about 119.1
            // pt), so the code stays within the page width minus the side margins.
            qrImage.ScaleToFit(Utilities.MillimetersToPoints(_paperSize == "printer_80" ? 50 : 42), Utilities.MillimetersToPoints(_paperSize == "printer_80" ? 50 : 42));
            qrImage.Alignment = 1;

            return qrImage;
        }
        /// <summary>
        /// Метод за връщна на текст за типа на касовия бон
        /// </summary>
        /// <param name="invoiceDocType">Тип на касова бележка</param>
        /// <param name="isRefundRelatedDocCancel">Индикатор за сторно на касова бележка</param>
        /// <returns>Текст за типа на касовия бон</returns>
        private static string GetInvoiceTypeText(string invoiceDocType, bool isRefundRelatedDocCancel)
        {
            string result = string.Empty;

            // Dash runs that pad each label toward the paper width. Different labels use different
            // runs to balance their different text lengths.
            string lineMore = _paperSize == "printer_80" ? "--------" : "-------";
            string lineEquals = _paperSize == "printer_80" ? "---------" : "---------";
            string lineSharp = _paperSize == "printer_80" ? "----------" : "---------";
            string lineAmper = _paperSize == "printer_80" ? "----------" : "---------";
            string longLine = _paperSize == "printer_80" ? "-----------" : "-----------";
            string extraLongLine = _paperSize == "printer_80" ? "------------" : "-----------";

            // A refund-related cancellation returns the normal-cancel wording before the document
            // type is checked.
            if (isRefundRelatedDocCancel)
            {
                return
                    lineEquals + " " +
                    Loc.NormalCancel_C + " " +
                    lineEquals;
            }

            // Each known document code maps to a localized label between dash runs: "NI" gives 11
            // dashes, a space, Loc.NormalInvoice_C, a space and 11 dashes. Unknown or null codes
            // give an empty string, which leaves a blank line.
            switch (invoiceDocType)
            {
                case "NI":
                    result =
                    longLine + " " +
                    Loc.NormalInvoice_C + " " +
                    longLine;
                    break;
                case "NC":
                    result =
                    lineEquals + " " +
                    Loc.NormalCancel_C + " " +
                    lineEquals;
                    break;
                case "AP":
                    result =
                    extraLongLine + " " +
                    Loc.AdvancePaymentInvoice_C + " " +
                    extraLongLine;
                    break;
                case "APC":
                    result =
                    lineSharp + " " +
                    Loc.AdvancePaymentCancelInvoice_C + " " +
                    lineSharp;
                    break;
                case "IC":
                    result =
                    extraLongLine + " " +
                    Loc.InvoiceCopy_C + " " +
                    longLine;
                    break;
                case "ICC":
                    result =
                    lineEquals + " " +
                    Loc.InvoiceCancelCopy_C + " " +
                    lineEquals;
                    break;
                case "PI":
                    result =
                    lineAmper + " " +
                    Loc.ProformaInvoice_C + " " +
                    lineSharp;
                    break;
                case "PCI":
                    result =
                    lineMore + " " +
                    Loc.ProformaCancelInvoice_C + " " +
                    lineMore;
                    break;
                case "TI":
                    result =
                    extraLongLine + " " +
                    Loc.TestInvoice_C + " " +
                    extraLongLine;
                    break;
                case "TCI":
                    result =
                    lineAmper + " " +
                    Loc.TestCancelInvoice_C + " " +
                    lineSharp;
                    break;
                default:
                    result = string.Empty;
                    break;
            }

            return result;
        }
    }
}
