/*
 * Renders a fiscal cash-register receipt for narrow thermal paper into an in-memory PDF and
 * returns its bytes. Generate picks page width and font sizes from the paper size, then fills one
 * borderless cell with a fixed sequence of blocks: header, item lines, payment totals, tax
 * summary, fiscal data, QR code and closing notes. Fonts, paper size, document type and the last
 * advance-payment entries are kept in static fields that Generate writes first and the block
 * builders read later. A single lock serializes whole runs so one request's values cannot be
 * overwritten by another's while it is building.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using iTextSharp.text;
using iTextSharp.text.pdf;
using static LanreVex_Data.Localizations.Localizer;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using Rectangle = iTextSharp.text.Rectangle;
using Image = iTextSharp.text.Image;

namespace LanreVex.BackOffice.PdfReports
{
    /// <summary>
    /// Builds the receipt as one tall page holding a single-cell table; all layout state sits in
    /// static fields, so concurrent calls to Generate are serialized by a lock.
    /// </summary>
    public class CashRegisterInvoiceBASmall
    {
        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        private static float _textLeading = 1.3f;
        /// <summary>
        /// Used as the MultipliedLeading of every paragraph made by GenerateBodyCell, so body text
        /// is set at 1.0 times the font size.
        /// </summary>
        private static float _textLeadingSmall = 1.0f;
        /// <summary>
        /// The font fields are reassigned at the start of every Generate call, because their sizes
        /// depend on the paper size of that call.
        /// </summary>
        private static iTextSharp.text.Font _textFont;
        private static iTextSharp.text.Font _textFontBold;
        private static iTextSharp.text.Font _textFontSmall;
        private static iTextSharp.text.Font _textMediumFont;
        private static iTextSharp.text.Font _textMediumFontBold;
        private static iTextSharp.text.Font _largeFont;
        private static iTextSharp.text.Font _largeFontBold;
        /// <summary>
        /// Written by CreateTitleParagraph as a side effect and read back by Generate to decide
        /// whether the large non-fiscal banner is added.
        /// </summary>
        private static String _invoiceType;
        /// <summary>
        /// Set at the top of Generate. Every helper that chooses a divider, dash run or QR size
        /// reads it, so it must be set before any block is built.
        /// </summary>
        private static String _paperSize;
        /// <summary>
        /// Latest "A"-type advance payment of the current model, or null. Read by Generate for the
        /// down-payment note.
        /// </summary>
        private static InvoiceAdvancePaymentMethodDataViewModel _lastPositiveAdvPay;
        /// <summary>
        /// Latest "G"-type advance payment of the current model, or null. GenerateInvoiceTopData
        /// uses it as one source of the reference number and time.
        /// </summary>
        private static InvoiceAdvancePaymentMethodDataViewModel _lastNegativeAdvPay;
        /// <summary>
        /// Guards all of the static layout state above. It is held for the whole of a Generate
        /// call.
        /// </summary>
        private static readonly object _generateLock = new object();

        /// <summary>
        /// Returns the finished PDF as a byte array, or null when model is null. Any paperSize
        /// other than "printer_80" falls back to the 57 mm layout. isVATObligee is not read by the
        /// shown code.
        /// </summary>
        public static byte[] Generate(InvoiceReportViewModel model, string paperSize, bool isVATObligee)
        {
            if (model == null)
            {
                return null;
            };

            // The lock must cover everything up to the return, since the static fields written
            // below are read back throughout the build.
            lock (_generateLock)
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
            {
                // Every one of these is overwritten by the switch, because the default label
                // guarantees that one branch always runs.
                int documentWidth = 0;
                float defaultFontSize = 0;
                float defaultFontSizeMedium = 0;
                float defaultFontSizeSmall = 0;
                float defaultFontSizeSmallest = 0;
                int defaultMargins = 0;

                // Stored before anything is built, because the block helpers only see the paper
                // size through this field.
                _paperSize = paperSize;

                switch (paperSize)
                {
                    // An 80 mm roll with a 72 mm printable width. Margins are given in points: 18
                    // points on each side of a 204-point page leaves about 168 points for content.
                    case "printer_80":
                        documentWidth = 72;
                        defaultFontSize = 14;
                        defaultFontSizeMedium = 6.8f;
                        defaultFontSizeSmall = 8.7f;
                        defaultFontSizeSmallest = 6.0f;

                        defaultMargins = 18;
                        break;
                    case "printer_58":
                    // "printer_58", null and any unknown value all use the 57 mm layout: about
                    // 161.6 points wide, with 13-point side margins.
                    default:
                        documentWidth = 57;
                        defaultFontSize = 12;
                        defaultFontSizeMedium = 5.4f;
                        defaultFontSizeSmall = 8.3f;
                        defaultFontSizeSmallest = 5.0f;

                        defaultMargins = 13;
                        break;
                }

                // Both advance-payment fields are reset on every call, so values from an earlier
                // receipt never carry over.
                if (model.MoveAdvancePayment != null && model.MoveAdvancePayment.Count() > 0)
                {
                    // Last picks the final matching entry in list order. For entries A1, G1, A2
                    // the positive field becomes A2 and the negative field becomes G1. The Any
                    // check avoids the exception Last throws when nothing matches.
                    _lastPositiveAdvPay = model.MoveAdvancePayment.Any(x => x.Type == "A") ? model.MoveAdvancePayment.Last(x => x.Type == "A") : null;
                    _lastNegativeAdvPay = model.MoveAdvancePayment.Any(x => x.Type == "G") ? model.MoveAdvancePayment.Last(x => x.Type == "G") : null;
                }
                else
                {
                    _lastPositiveAdvPay = null;
                    _lastNegativeAdvPay = null;
                }

                // The page is a fixed 230 mm (about 652 points) tall. Content longer than that
                // continues on another page of the same width.
                Document document = new Document(new Rectangle(Utilities.MillimetersToPoints(documentWidth), Utilities.MillimetersToPoints(230)));
                // Left and right margins come from the paper size. The top margin is 2 points and
                // the bottom margin is zero, so printing starts almost at the edge of the paper.
                document.SetMargins(defaultMargins, defaultMargins, 2, 0);

                iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, memoryStream);
                writer.PageEvent = new InvoiceWiterEvents(null, false);
                // The fonts have to exist before the first block is built, because
                // GenerateBodyCell falls back to _textFont whenever a caller passes no font.
                _textFont = FontHelper.GetUnicodeFont(defaultFontSizeMedium, 1, false, true);
                _textFontSmall = FontHelper.GetTimesNewRomanFont(defaultFontSizeSmallest, 1, false);
                _textFontBold = FontHelper.GetUnicodeFont(defaultFontSizeMedium, 1, false, true);
                _textMediumFont = FontHelper.GetUnicodeFont(defaultFontSizeSmall, 1, false, true);
                _textMediumFontBold = FontHelper.GetUnicodeFont(defaultFontSizeSmall, 1, false, true);
                _largeFont = FontHelper.GetUnicodeFont(defaultFontSize, 1, false, true);
                _largeFontBold = FontHelper.GetUnicodeFont(defaultFontSize, 1, false, true);

                // Keeps memoryStream open after document.Close, so ToArray can still read the
                // finished bytes.
                writer.CloseStream = false;

                document.Open();

                // The single-column, full-width table with one borderless cell acts as the page
                // container. Each block is added to that cell in print order.
                iTextSharp.text.pdf.PdfPTable fullTable = new iTextSharp.text.pdf.PdfPTable(1) { WidthPercentage = 100 };
                iTextSharp.text.pdf.PdfPCell fullCell = new iTextSharp.text.pdf.PdfPCell()
                {
                    Border = iTextSharp.text.Rectangle.NO_BORDER
                };

                // The header must be built first. It calls CreateTitleParagraph, which sets
                // _invoiceType, and the check below depends on that value.
                fullCell.AddElement(GenerateInvoiceTopData(model, writer));
                fullCell.AddElement(GenerateSectionTitle(LanreVex_Data.Localizations.Localizer.Loc.Articles_C));
                fullCell.AddElement(GenerateInvoiceTable(model));
                fullCell.AddElement(GenerateTotalsTable(model));

                // True only for the document types that CreateTitleParagraph marks as non-fiscal.
                // For them the banner is repeated in the large bold font after the totals.
                if (_invoiceType == Loc.ThisIsNotAFiscalAccount_C)
                {
                    fullCell.AddElement(GenerateSectionTitle(_invoiceType, 1, true));
                }

                fullCell.AddElement(GenerateTaxDataTable(model));
                fullCell.AddElement(GenerateTaxTotalsTable(model));
                fullCell.AddElement(GenerateFiscalizationTable(model));

                // GetQRImage returns null when model.QRCodeRS is null or empty.
                fullCell.AddElement(GetQRImage(model.QRCodeRS));

                // The signature line appears only on copies (CopyNumber above zero) that also
                // reference another document: a cancellation key, a refund document, or a refund
                // date. Example: a copy with RefundRelatedDoc "X" and no date gets the line, while
                // a copy with neither key nor refund data does not.
                if (model.CopyNumber > 0 && (!(string.IsNullOrEmpty(model.CancelationLinkAcKey) &&
                    string.IsNullOrEmpty(model.RefundRelatedDoc)) || model.RefundRelatedDocDate != null))
                {
                    fullCell.AddElement(GenerateSignature());
                }

                // With isLast set to true, fiscal documents get the end-of-receipt banner instead
                // of the opening title. Non-fiscal documents get the same banner as in the header.
                fullCell.AddElement(CreateTitleParagraph(model, true));

                // SDCTime is nullable. When it is missing, the ?. operator yields null and only
                // the fiscalization code is printed after the label.
                if (_lastPositiveAdvPay != null)
                {
                    fullCell.AddElement(new Paragraph(new Chunk(LanreVex_Data.Localizations.Localizer.Loc.LastDownPaymentInvoice_C + ": \n" + _lastPositiveAdvPay.FiscalizationCode + " " + _lastPositiveAdvPay.SDCTime?.ToString(LanreVex_Data.Localizations.Localizer.Loc.DateFormat), _textFontSmall)));
                }


                fullCell.AddElement(new Paragraph(new Chunk(model.DefaultNote, _textFontSmall)));
                // A SpecPayment value of "N" adds one extra note line below the default note.
                if(model.SpecPayment == "N") fullCell.AddElement(new Paragraph(new Chunk(LanreVex_Data.Localizations.Localizer.Loc.TrafficFreeOfCharge_C, _textFontSmall)));

                fullTable.AddCell(fullCell);
                document.Add(fullTable);

                // Closing the document writes out the rest of the PDF. The bytes must be read
                // after this call and not before.
                document.Close();

                // The bytes are copied out before the stream is released. The returned array is
                // independent of the stream.
                byte[] pdf = memoryStream.ToArray();

                memoryStream.Position = 0;
                memoryStream.Dispose();
                writer.Close();

                return pdf;
            }
        }

        /// <summary>
        /// Builds the centred banner and, as a side effect, sets _invoiceType. Because of that, the
        /// first call on each run must come before anything reads _invoiceType.
        /// </summary>
        private static Paragraph CreateTitleParagraph(InvoiceReportViewModel model, bool isLast = false)
        {
            Paragraph titleParagraph = new Paragraph()
            {
                Alignment = Element.ALIGN_CENTER
            };

            // These six document-type codes are all treated as non-fiscal. Every other code,
            // including null, takes the fiscal branch.
            if (model.InvoiceDocumentType == "IC" || model.InvoiceDocumentType == "ICC" || model.InvoiceDocumentType == "TI" || model.InvoiceDocumentType == "TCI" || model.InvoiceDocumentType == "PI" || model.InvoiceDocumentType == "PCI")
            {
                _invoiceType = Loc.ThisIsNotAFiscalAccount_C;
                // The banner text is padded with runs of "=" so that it spans the width of the
                // receipt.
                titleParagraph.Add(new Chunk((_paperSize == "printer_80" ? "======= " : "======= ") + Loc.ThisIsNotAFiscalAccount_C + (_paperSize == "printer_80" ? " ======" : " ======"), _textFont));
            }
            else
            {
                _invoiceType = Loc.FiscalBill_C;
                // isLast picks the closing banner for fiscal receipts. GenerateInvoiceTopData
                // passes the default, so the top of the receipt gets the fiscal-bill title.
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
        /// Builds the receipt header as one single-column table. From top to bottom it holds: the
        /// document-type note, the title banner, a nested two-column details table, and the
        /// document-type caption line.
        /// </summary>
        private static IElement GenerateInvoiceTopData(InvoiceReportViewModel model, PdfWriter writer)
        {
            PdfPTable headderTable = new PdfPTable(1)
            {
                WidthPercentage = 100
            };
            // The note uses the smallest font, which is set from the "smallest" size chosen for
            // the paper.
            headderTable.AddCell(GenerateBodyCell(model.DocTypeNote, 0, false, _textFontSmall, Element.ALIGN_MIDDLE));

            // This call is the one that sets _invoiceType for the current run.
            PdfPCell headerCell = new PdfPCell(CreateTitleParagraph(model))
            {
                HorizontalAlignment = Element.ALIGN_CENTER,
                Border = iTextSharp.text.Rectangle.NO_BORDER
            };
            headderTable.AddCell(headerCell);

            PdfPCell invoiceDataCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_CENTER,
                Border = iTextSharp.text.Rectangle.NO_BORDER,
                PaddingTop = 5
            };

            // The 4:6 grid holds the label/value rows. Rows that need a different split are added
            // as nested tables inside cells that span both columns.
            PdfPTable headerTable = new PdfPTable(new float[] { 4f, 6f })
            {
                WidthPercentage = 100
            };

            // The company tax number and business name are centred, one per row, and are placed
            // across both columns through companyCell.
            PdfPTable clientTable = new PdfPTable(1) { WidthPercentage = 100 };

            PdfPCell companyCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_CENTER,
                Border = iTextSharp.text.Rectangle.NO_BORDER,
                Padding = 0,
                Colspan = 2
            };
            // An alignment value of 1 centres the text, 0 aligns it left, and 2 aligns it right.
            clientTable.AddCell(GenerateBodyCell(model.CompanyTaxNumber, 1, false, null, Element.ALIGN_MIDDLE));
            clientTable.AddCell(GenerateBodyCell(model.BusinessName, 1, false, null, Element.ALIGN_MIDDLE));
            companyCell.AddElement(clientTable);
            headerTable.AddCell(companyCell);

            
            // The point-of-sale row uses its own 4.8:5.2 split, which gives the label more room
            // than the 4:6 grid does.
            PdfPTable fiscLocationTable = new PdfPTable(new float[] { 4.8f, 5.2f }) { WidthPercentage = 100 };
            PdfPCell fiscLocationCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = iTextSharp.text.Rectangle.NO_BORDER,
                Padding = 0,
                Colspan = 2
            };

            fiscLocationTable.AddCell(GenerateBodyCell(Loc.PointOfSale_C + ":", 0, false, null, Element.ALIGN_MIDDLE));
            // The location value is shown only when FiscalStatus parses to a number above zero.
            // Otherwise the label is printed with an empty value. A FiscalStatus that is not
            // numeric makes Convert.ToInt32 throw.
            fiscLocationTable.AddCell(
                !string.IsNullOrEmpty(model.FiscalStatus) && Convert.ToInt32(model.FiscalStatus) > 0 
                ? GenerateBodyCell(model.FiscalisationLocation, 2, false, null, Element.ALIGN_MIDDLE) 
                : GenerateBodyCell(string.Empty, 2, false, null, Element.ALIGN_MIDDLE));

            fiscLocationCell.AddElement(fiscLocationTable);
            headerTable.AddCell(fiscLocationCell);

            // The address row gives the label only 22% of the width, which leaves the rest for a
            // long address.
            PdfPTable fiscAddressTable = new PdfPTable(new float[] { 2.2f, 7.8f }) { WidthPercentage = 100 };
            PdfPCell fiscAddressCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = iTextSharp.text.Rectangle.NO_BORDER,
                Padding = 0,
                Colspan = 2
            };

            fiscAddressTable.AddCell(GenerateBodyCell(Loc.Address_C + ":", 0, false, null, Element.ALIGN_TOP));
            fiscAddressTable.AddCell(
                !string.IsNullOrEmpty(model.FiscalStatus) && Convert.ToInt32(model.FiscalStatus) > 0
                ? GenerateBodyCell(model.FiscalisationAddress, 2, false, null, Element.ALIGN_MIDDLE)
                : GenerateBodyCell(string.Empty, 2, false, null, Element.ALIGN_MIDDLE));

            fiscAddressCell.AddElement(fiscAddressTable);
            headerTable.AddCell(fiscAddressCell);

            // These rows sit directly in the 4:6 grid, so each row needs exactly one label cell
            // and one value cell to keep the table aligned.
            headerTable.AddCell(GenerateBodyCell(Loc.Municipality_C + ":", 0, false, null, Element.ALIGN_MIDDLE));
            headerTable.AddCell(
                !string.IsNullOrEmpty(model.FiscalStatus) && Convert.ToInt32(model.FiscalStatus) > 0
                ? GenerateBodyCell(model.FiscalisationDistrict, 2, false, null, Element.ALIGN_MIDDLE)
                : GenerateBodyCell(string.Empty, 2, false, null, Element.ALIGN_MIDDLE));
            headerTable.AddCell(GenerateBodyCell(Loc.Cashier_C + ":", 0, false, null, Element.ALIGN_MIDDLE));
            headerTable.AddCell(GenerateBodyCell(model.ClerkName, 2, false, null, Element.ALIGN_MIDDLE));
            // The customer ID row appears only when CancelType is "C".
            if (model.CancelType == "C")
            {
                headerTable.AddCell(GenerateBodyCell(Loc.CustomerID_C + ":", 0, false, null, Element.ALIGN_MIDDLE));
                headerTable.AddCell(GenerateBodyCell(model.JibCode, 2, false, null, Element.ALIGN_MIDDLE));
            }

            // The buyer row is shown if either part is present.
            if (model.BuyerIdDef != null || !string.IsNullOrEmpty(model.BuyerID))
            {
                headerTable.AddCell(GenerateBodyCell(Loc.BuyerId_C + ":", 0, false, null, Element.ALIGN_MIDDLE));
                // When BuyerIdDef is set, the value is "BuyerIdDef:BuyerID", for example
                // "10:123456". Without it, only BuyerID is shown, or an empty string.
                headerTable.AddCell(GenerateBodyCell(model.BuyerIdDef == null ? string.IsNullOrEmpty(model.BuyerID) ? string.Empty : model.BuyerID : model.BuyerIdDef.ToString() + ":" + model.BuyerID, 2, false, null, Element.ALIGN_MIDDLE));

            }

            PdfPTable costCenterTable = new PdfPTable(new float[] { 6f, 4f }) { WidthPercentage = 100 };
            PdfPCell costCenterCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = iTextSharp.text.Rectangle.NO_BORDER,
                Padding = 0,
                Colspan = 2
            };
            // The cost-center row follows the same rule as the buyer row, in its own 6:4 table. It
            // is attached to the header only when it has content.
            if (model.BuyerCostCenterIdDef != null || !string.IsNullOrEmpty(model.BuyerCostCenterId))
            {
                costCenterTable.AddCell(GenerateBodyCell(Loc.BuyerCostCenter_C + ":", 0, false, null, Element.ALIGN_MIDDLE));
                costCenterTable.AddCell(GenerateBodyCell(model.BuyerCostCenterIdDef == null ? string.IsNullOrEmpty(model.BuyerCostCenterId) ? string.Empty : model.BuyerCostCenterId : model.BuyerCostCenterIdDef.ToString() + ":" + model.BuyerCostCenterId, 2, false, null, Element.ALIGN_MIDDLE));
                costCenterCell.AddElement(costCenterTable);
                headerTable.AddCell(costCenterCell);
            }

            headerTable.AddCell(GenerateBodyCell(Loc.ESIRNumber_C + ":", 0, false, null, Element.ALIGN_MIDDLE));
            // The value is built as "number/version" from two application settings.
            headerTable.AddCell(GenerateBodyCell(ConfigurationManager.AppSettings.Get("ESIRNumberBA") + "/" + ConfigurationManager.AppSettings.Get("ESIRVersionBA"), 2, false, null, Element.ALIGN_MIDDLE));

            PdfPTable referentTable = new PdfPTable(new float[] { 3f, 7f }) { WidthPercentage = 100 };
            PdfPCell referentCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = iTextSharp.text.Rectangle.NO_BORDER,
                Padding = 0,
                Colspan = 2
            };
            // The reference rows come from the first source that matches, in this order: a copy
            // uses the model's own fiscal code and SDC time; then the last "G" advance payment;
            // then a cancellation link; then a refund document. If none match, no reference rows
            // are printed.
            if (model.CopyNumber > 0)
            {
                referentTable.AddCell(GenerateBodyCell(Loc.RefNumber_C + ":", 0, false, null, Element.ALIGN_MIDDLE));
                referentTable.AddCell(GenerateBodyCell(model.FiscalizationCode, 2, false, null, Element.ALIGN_MIDDLE));
                referentCell.AddElement(referentTable);
                headerTable.AddCell(referentCell);
                headerTable.AddCell(GenerateBodyCell(Loc.RefTime_C + ":", 0, false, null, Element.ALIGN_MIDDLE));
                headerTable.AddCell(GenerateBodyCell(model.SDCTime?.ToString(LanreVex_Data.Localizations.Localizer.Loc.DateTimeFormatFull), 2, false, null, Element.ALIGN_MIDDLE));
            }
            else if(model.CopyNumber == 0 && _lastNegativeAdvPay != null)
            {
                referentTable.AddCell(GenerateBodyCell(Loc.RefNumber_C + ":", 0, false, null, Element.ALIGN_MIDDLE));
                referentTable.AddCell(GenerateBodyCell(_lastNegativeAdvPay.FiscalizationCode, 2, false, null, Element.ALIGN_MIDDLE));
                referentCell.AddElement(referentTable);
                headerTable.AddCell(referentCell);
                headerTable.AddCell(GenerateBodyCell(Loc.RefTime_C + ":", 0, false, null, Element.ALIGN_MIDDLE));
                headerTable.AddCell(GenerateBodyCell(_lastNegativeAdvPay.SDCTime?.ToString(LanreVex_Data.Localizations.Localizer.Loc.DateTimeFormatFull), 2, false, null, Element.ALIGN_MIDDLE));
            }
            else if(model.CopyNumber == 0 && (!string.IsNullOrEmpty(model.CancelationLinkAcKey) || !string.IsNullOrEmpty(model.CanceledByAcKey)))
            {
                referentTable.AddCell(GenerateBodyCell(Loc.RefNumber_C + ":", 0, false, null, Element.ALIGN_MIDDLE));
                // The fiscal number of the canceled invoice is preferred. If it is empty, the
                // number of the canceling invoice is used instead.
                referentTable.AddCell(GenerateBodyCell(!string.IsNullOrEmpty(model.CanceledInvoiceFiscalNumber) ? model.CanceledInvoiceFiscalNumber : model.CanceledByInvoiceFiscalNumber, 2, false, null, Element.ALIGN_MIDDLE));
                referentCell.AddElement(referentTable);
                headerTable.AddCell(referentCell);
                headerTable.AddCell(GenerateBodyCell(Loc.RefTime_C + ":", 0, false, null, Element.ALIGN_MIDDLE));
                // The ?? operator falls back to the canceling invoice's time when the canceled
                // invoice has no SDC time.
                headerTable.AddCell(GenerateBodyCell(model.CanceledInvoiceSDCTime?.ToString(LanreVex_Data.Localizations.Localizer.Loc.DateTimeFormatFull) ?? model.CanceledByInvoiceSDCTime?.ToString(LanreVex_Data.Localizations.Localizer.Loc.DateTimeFormatFull), 2, false, null, Element.ALIGN_MIDDLE));
            }
            else if (model.CopyNumber == 0 && (!string.IsNullOrEmpty(model.RefundRelatedDoc) || model.RefundRelatedDocDate!=null))
            {
                referentTable.AddCell(GenerateBodyCell(Loc.RefNumber_C + ":", 0, false, null, Element.ALIGN_MIDDLE));
                referentTable.AddCell(GenerateBodyCell(model.RefundRelatedDoc, 2, false, null, Element.ALIGN_MIDDLE));
                referentCell.AddElement(referentTable);
                headerTable.AddCell(referentCell);
                headerTable.AddCell(GenerateBodyCell(Loc.RefTime_C + ":", 0, false, null, Element.ALIGN_MIDDLE));
                headerTable.AddCell(GenerateBodyCell(model.RefundRelatedDocDate?.ToString(LanreVex_Data.Localizations.Localizer.Loc.DateTimeFormatFull), 2, false, null, Element.ALIGN_MIDDLE));
            }

            invoiceDataCell.AddElement(headerTable);
            headderTable.AddCell(invoiceDataCell);

            // The caption under the details table comes from GetInvoiceTypeText. The refund-cancel
            // flag takes priority over the document type.
            iTextSharp.text.Phrase invoiceType = new Paragraph();
            invoiceType.Add(new Chunk(GetInvoiceTypeText(model.InvoiceDocumentType, model.IsRefundRelatedDocCancel), _textFont));
            PdfPCell invoiceTypeCell = new PdfPCell(invoiceType)
            {
                HorizontalAlignment = Element.ALIGN_CENTER,
                Border = iTextSharp.text.Rectangle.NO_BORDER
            };
            headderTable.AddCell(invoiceTypeCell);

            return headderTable;
        }

        /// <summary>
        /// Produces a title row followed by a divider row made of "=" characters. isLargeFont
        /// switches the title to the large bold font, which is used for the non-fiscal banner.
        /// </summary>
        private static IElement GenerateSectionTitle(string title, int horizontalAlignment = Element.ALIGN_LEFT, bool isLargeFont = false)
        {
            PdfPTable table = new PdfPTable(1) { WidthPercentage = 100, SpacingAfter = 0 };
            table.AddCell(GenerateBodyCell(title, horizontalAlignment, false, isLargeFont ? _largeFontBold : _textFont));
            // The divider is always centred (alignment 1) in the default text font.
            table.AddCell(GenerateBodyCell(_paperSize == "printer_80" ? "=======================================" : "=======================================", 1));
            return table;
        }

        /// <summary>
        /// Lays out the item lines on a four-column grid with relative widths 2.6, 1.6, 2.6 and 3,
        /// which add up to 9.8. Each item takes a full-width name row and then a row of price,
        /// quantity and total. Items with a discount get one more row.
        /// </summary>
        private static IElement GenerateInvoiceTable(InvoiceReportViewModel model)
        {
            PdfPTable invoiceTable = new PdfPTable(new float[] { 2.6f, 1.6f, 2.6f, 3f })
            {
                WidthPercentage = 100,
                SpacingBefore = 1
            };

            // The alignments match the four header labels by position. Text columns are
            // left-aligned and the numeric quantity and total columns are right-aligned.
            int[] cellAlignment = new[] { Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT};

            int currentColumn = 0;
            foreach (var headerText in new List<string>()
            {
                Loc.Title_C,
                Loc.Price_C,
                Loc.Qty_C,
                Loc.Total_C
            })
            {
                invoiceTable.AddCell(GenerateInvoiceHeaderCell(headerText, cellAlignment[currentColumn]));
                currentColumn++;
            }

            currentColumn = 1;

            foreach (InvoiceItemDataViewModel item in model.Items)
            {
                // The item line reads "code-name/unit(vatcode)". Without a GTIN, SetItemQid is
                // padded to eight digits, so 123 becomes "00000123". The VAT code part is omitted
                // when it is blank.
                PdfPCell titleCell = GenerateInvoiceBodyCell(
                    (string.IsNullOrEmpty(item.Gtin) ? string.Format("{0:00000000}", item.SetItemQid) : item.Gtin) + "-" + item.Name?.Trim() + "/" + item.Unit?.Trim() + (!string.IsNullOrEmpty(item.VatFiscalCode?.Trim()) ? "(" + item.VatFiscalCode?.Trim() + ")" : ""),
                    Element.ALIGN_LEFT);
                titleCell.Colspan = 4;
                titleCell.Border = Rectangle.NO_BORDER;
                invoiceTable.AddCell(titleCell);

                // The price spans the first two columns, so price, quantity and total together
                // fill all four. IsInVAT picks the VAT-inclusive price.
                PdfPCell priceCell = GenerateInvoiceBodyCell(model.IsInVAT ? string.Format("{0:n2}", item.PriceWithVAT) : string.Format("{0:n2}", item.Price), Element.ALIGN_RIGHT);
                priceCell.Colspan = 2;
                priceCell.Border = Rectangle.NO_BORDER;
                invoiceTable.AddCell(priceCell);

                // Quantities are printed as absolute values, so a return line of -2 shows as
                // "2.00".
                invoiceTable.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", Math.Abs(item.Quantity)), Element.ALIGN_RIGHT));
                // For refund-cancel documents the sign of the line total is flipped. For example,
                // a TotalPrice of 15.50 prints as "-15.50".
                int totalMultiply = model.IsRefundRelatedDocCancel ? -1 : 1;
                invoiceTable.AddCell(GenerateInvoiceBodyCell(model.IsInVAT ? string.Format("{0:n2}", totalMultiply * item.TotalPriceWithVAT) : string.Format("{0:n2}", totalMultiply * item.TotalPrice), Element.ALIGN_RIGHT));

                // The discount row's middle value is the discount per unit. For example, Discount
                // 10 with Quantity 2 prints "5.00", and the last column shows the full 10.00.
                if (item.Discount > 0 || item.DiscountPercentage > 0)
                {
                    PdfPCell discountCell = GenerateInvoiceBodyCell(Loc.Discount_C + " " + item.DiscountPercentage.ToString() + "% " + string.Format("{0:n2}", item.Discount / item.Quantity),
                        Element.ALIGN_LEFT);
                    discountCell.Colspan = 2;
                    discountCell.Border = Rectangle.NO_BORDER;
                    invoiceTable.AddCell(discountCell);

                    invoiceTable.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", Math.Abs(item.Quantity)), Element.ALIGN_RIGHT));
                    invoiceTable.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", item.Discount), Element.ALIGN_RIGHT));
                }

                currentColumn++;
            }

            // The dashed rule spans all four columns and closes the item block.
            PdfPCell infoTitleCell = GenerateInvoiceBodyCell(_paperSize == "printer_80" ? "---------------------------------------" : "---------------------------------------", 1);
            infoTitleCell.Colspan = 4;
            infoTitleCell.Border = Rectangle.NO_BORDER;

            invoiceTable.AddCell(infoTitleCell);

            return invoiceTable;
        }

        /// <summary>
        /// Builds the two-column payment summary: the amount due, any advance payments, one row per
        /// payment method, any refunds and the remaining amount. A divider row ends the table.
        /// </summary>
        private static IElement GenerateTotalsTable(InvoiceReportViewModel model)
        {
            PdfPTable totalsTable = new PdfPTable(new float[] { 6f, 4f })
            {
                WidthPercentage = 100,
                SpacingBefore = 0.8f
            };

            totalsTable.AddCell(GenerateBodyCell(Loc.TotalAmount_C + ":", 0, false, null, 5));
            // When a MoveGetOutSumResponse is present, its ForPay value wins. Otherwise the total
            // with or without tax is used, depending on IsInVAT. Both fallbacks are printed as
            // absolute values.
            totalsTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", (model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.ForPay : (model.IsInVAT) ? Math.Abs(model.TotalAmountWithTax) : Math.Abs(model.TotalAmount))), 2, false, null, 5));

            if (model.PaymentMethod != null && model.PaymentMethods.Count > 0)
            {
                // Payment entries are merged by AcPayMethod. Descriptive fields come from the
                // first entry of each group, and the amounts are summed. For example, two entries
                // of 30 and 20 for the same method print as one row of 50.00. The query runs when
                // it is enumerated below.
                var distinctMethods = model.PaymentMethods.GroupBy(g => g.AcPayMethod)
                .Select(t => new InvoicePaymentMethodDataViewModel()
                {
                    AcPayMethod = t.Key,
                    Name = t.FirstOrDefault() != null ? t.First().Name : string.Empty,
                    Code = t.FirstOrDefault() != null ? t.First().Code : string.Empty,
                    PaymentGroup = t.FirstOrDefault() != null ? t.First().PaymentGroup : string.Empty,
                    IsRefund = t.FirstOrDefault() != null ? t.First().IsRefund : false,
                    FiscalGroupCyrillic = t.FirstOrDefault() != null ? t.First().FiscalGroupCyrillic : string.Empty,
                    Amount = t.Sum(item => item.Amount)
                }
                );
                // This reassigns the model's list to keep only "A" entries, so later readers of
                // the model see the filtered list. Generate has already chosen the advance-payment
                // fields before this point, so the order of those steps matters.
                model.MoveAdvancePayment = model.MoveAdvancePayment?.Where(x => x.Type == "A").ToList();
                if (model.MoveAdvancePayment != null && model.MoveAdvancePayment.Count > 0)
                {
                    totalsTable.AddCell(GenerateBodyCell(Loc.PaidInAdvance_C + ":", 0, false, null, 5));
                    // The advance amount and the advance VAT are sums over all remaining "A"
                    // entries, printed as absolute values.
                    totalsTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", Math.Abs(model.MoveAdvancePayment.Sum(s => s.Amount))), 2, false, null, 5));
                    totalsTable.AddCell(GenerateBodyCell(Loc.VatInAdvance_C + ":", 0, false, null, 5));
                    totalsTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", Math.Abs(model.MoveAdvancePayment.Sum(s => s.TaxAmount))), 2, false, null, 5));
                }

                // Each merged method is labelled with its FiscalGroupCyrillic text followed by a
                // colon.
                foreach (var method in distinctMethods)
                {
                    totalsTable.AddCell(GenerateBodyCell(method.FiscalGroupCyrillic + ":", 0, false, null, 5));
                    totalsTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", Math.Abs(method.Amount)), 2, false, null, 5));
                }

                // Refund entries are summed again separately, on top of their per-method rows
                // above.
                if (model.PaymentMethods.Any(a => a.IsRefund))
                {
                    List<InvoicePaymentMethodDataViewModel> returnedAmounts = model.PaymentMethods.Where(w => w.IsRefund).ToList();

                    totalsTable.AddCell(GenerateBodyCell(Loc.Refund_C + ":", 0, false, null, 5));
                    totalsTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", returnedAmounts != null ? Math.Abs(returnedAmounts.Sum(s => s.Amount)) : 0.0M), 2, false, null, 5));
                }

                // When advance payments exist, the remaining amount is always printed as 0.00.
                if (model.MoveAdvancePayment != null && model.MoveAdvancePayment.Count > 0)
                {
                    totalsTable.AddCell(GenerateBodyCell(Loc.RemainingToPay_C + ":", 0, false, null, 5));
                    totalsTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", 0), 2, false, null, 5));
                }
            }

            // The "=" rule spans both columns and closes the totals block.
            PdfPCell totalTaxCell = GenerateBodyCell(_paperSize == "printer_80" ? "=======================================" : "=======================================", 1, false, null, 5);
            totalTaxCell.Colspan = 2;
            totalTaxCell.Border = Rectangle.NO_BORDER;

            totalsTable.AddCell(totalTaxCell);

            return totalsTable;
        }

        /// <summary>
        /// Builds the VAT breakdown with one row per fiscal tax code, showing the label, the name,
        /// the rate and the tax amount.
        /// </summary>
        private static IElement GenerateTaxDataTable(InvoiceReportViewModel model)
        {
            PdfPTable taxTable = new PdfPTable(new float[] { 2.2f, 2.6f, 2.5f, 2.7f })
            {
                WidthPercentage = 100,
                SpacingBefore = 0,
                SpacingAfter = 1
            };

            int[] cellAlignment = new[] { Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT };
            int currentColumn = 0;

            foreach (var headerText in new List<string>()
            {
                Loc.Label_C,
                Loc.Name_C,
                Loc.Rate_C,
                Loc.Tax_C
            })
            {
                taxTable.AddCell(GenerateInvoiceHeaderCell(headerText, cellAlignment[currentColumn]));
                currentColumn++;
            }

            // Taxes are grouped by FiscalCode. The name and rate come from the first entry of each
            // group, and the amounts are added together. Two 17% lines with tax of 1.70 and 3.40
            // therefore give one row of 5.10.
            var distinctAllTaxes = model.Taxes.GroupBy(g => g.FiscalCode)
                .Select(t => new InvoiceTaxDataViewModel()
                {
                    FiscalCode = t.Key,
                    TaxNameFisc = t.FirstOrDefault() != null ? t.First().TaxNameFisc : string.Empty,
                    TaxValue = t.FirstOrDefault() != null ? t.First().TaxValue : 0.0M,
                    TaxAmount = t.Sum(item => item.TaxAmount)
                }
                );

            currentColumn = 1;

            foreach (InvoiceTaxDataViewModel item in distinctAllTaxes)
            {
                taxTable.AddCell(GenerateBodyCell(item.FiscalCode, cellAlignment[0], false, null, 5));
                taxTable.AddCell(GenerateBodyCell(item.TaxNameFisc, cellAlignment[1], false, null, 5));
                // The rate is printed with two decimals and a percent sign, so a TaxValue of 17
                // shows as "17.00%".
                taxTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", item.TaxValue) + "%", cellAlignment[2], false, null, 5));
                taxTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", Math.Abs(item.TaxAmount)), cellAlignment[3], false, null, 5));

                currentColumn++;
            }

            // The dashed rule spans all four columns and closes the tax block.
            PdfPCell infoTitleCell = GenerateInvoiceBodyCell(_paperSize == "printer_80" ? "---------------------------------------" : "---------------------------------------", 1);
            infoTitleCell.Colspan = 4;
            infoTitleCell.Border = Rectangle.NO_BORDER;

            taxTable.AddCell(infoTitleCell);

            return taxTable;
        }

        /// <summary>
        /// Builds the tax total and then one VAT-inclusive amount per item, labelled with that
        /// item's VAT code. Items are not merged here, so repeated codes print repeated rows.
        /// </summary>
        private static IElement GenerateTaxTotalsTable(InvoiceReportViewModel model)
        {
            PdfPTable taxTotalsTable = new PdfPTable(new float[] { 6.5f, 3.5f })
            {
                WidthPercentage = 100,
                SpacingBefore = 0.8f
            };

            taxTotalsTable.AddCell(GenerateBodyCell(Loc.TotalTaxAmount_C));
            // A null Taxes list prints 0.00 instead of a sum. Otherwise the absolute value of the
            // summed tax amounts is printed.
            taxTotalsTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", (model.Taxes != null ? Math.Abs(model.Taxes.Sum(s => s.TaxAmount)) : 0.0M)), 2, false, null, 5));

            foreach (var item in model.Items)
            {
                taxTotalsTable.AddCell(GenerateBodyCell(Loc.IdentTotalAmountWithTax_C + " (" + item.VatFiscalCode + ")"));
                // This amount is not made absolute and its sign is not flipped, unlike the line
                // totals in the item table.
                taxTotalsTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", item.TotalPriceWithVAT), 2, false, null, 5));
            }

            PdfPCell totalTaxCell = GenerateBodyCell(_paperSize == "printer_80" ? "=======================================" : "=======================================", 1, false, null, 5);
            totalTaxCell.Colspan = 2;
            totalTaxCell.Border = Rectangle.NO_BORDER;

            taxTotalsTable.AddCell(totalTaxCell);

            return taxTotalsTable;
        }

        /// <summary>
        /// Builds three fiscal data rows: SDC time, fiscal number and receipt counter. Each row
        /// uses its own column split, held in a nested table inside a cell that spans both columns.
        /// </summary>
        private static IElement GenerateFiscalizationTable(InvoiceReportViewModel model)
        {
            PdfPTable fiscalizationTable = new PdfPTable(new float[] { 3.5f, 6.5f })
            {
                WidthPercentage = 100,
                SpacingBefore = 0.8f
            };
            // 1 Line:
            fiscalizationTable.AddCell(GenerateBodyCell(Loc.PFRTime_C + ":", 0, false, null, 5)); 
            // Copies print the copy's own SDC time, while originals print the original time. A
            // null time leaves the value cell empty.
            fiscalizationTable.AddCell(GenerateBodyCell(model.CopyNumber > 0 ? model.SDCTimeCopy?.ToString(LanreVex_Data.Localizations.Localizer.Loc.DateTimeFormatFull) : model.SDCTime?.ToString(LanreVex_Data.Localizations.Localizer.Loc.DateTimeFormatFull), 2, false, null, 5));

            // 2 Line:
            PdfPTable protectionCodeTable = new PdfPTable(new float[] { 3f, 7f })
            {
                WidthPercentage = 100
            };

            protectionCodeTable.AddCell(GenerateBodyCell(Loc.PFRAccountNumberShort_C + ":", 0, false, null, 5));
            // The same switch applies to the second row: copies show ProtectionCode, and originals
            // show FiscalizationCode.
            protectionCodeTable.AddCell(GenerateBodyCell(model.CopyNumber > 0 ? model.ProtectionCode : model.FiscalizationCode, 2, false, null, 5));

            PdfPCell protectionCodeCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = iTextSharp.text.Rectangle.NO_BORDER,
                Padding = 0,
                Colspan = 2
            };

            protectionCodeCell.AddElement(protectionCodeTable);
            fiscalizationTable.AddCell(protectionCodeCell);

            // 3 Line:
            PdfPTable counterTable = new PdfPTable(new float[] { 6f, 4f })
            {
                // The 6:4 split gives the counter label most of the width, because the counter
                // value is short.
                WidthPercentage = 100
            };

            counterTable.AddCell(GenerateBodyCell(Loc.AccountCounter_C + ":", 0, false, null, 5));
            counterTable.AddCell(GenerateBodyCell(model.InvoiceCounter, 2, false, null, 5));

            PdfPCell counterCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = iTextSharp.text.Rectangle.NO_BORDER,
                Padding = 0,
                Colspan = 2
            };

            counterCell.AddElement(counterTable);
            fiscalizationTable.AddCell(counterCell);

            PdfPCell emptyCell = GenerateBodyCell(_paperSize == "printer_80" ? "=======================================" : "=======================================", 1, false, null, 5);
            emptyCell.Colspan = 2;
            emptyCell.Border = Rectangle.NO_BORDER;

            fiscalizationTable.AddCell(emptyCell);

            return fiscalizationTable;
        }

        /// <summary>
        /// Adds the buyer-signature line, with 10 points of space above it and 5 below.
        /// </summary>
        private static IElement GenerateSignature()
        {
            PdfPTable signature = new PdfPTable(new float[] { 3.7f, 6.3f }) { WidthPercentage = 100, SpacingBefore = 10, SpacingAfter = 5 };
            signature.AddCell(GenerateBodyCell(Loc.BuyerSignature_C + ":", Element.ALIGN_BOTTOM, false, _textFont));
            // An empty centred cell with a 0.2-point bottom border draws the line to sign on.
            signature.AddCell(GenerateBodyCell("", 1, true));

            return signature;
        }

        /// <summary>
        /// Shared cell factory for all label and value cells. Each cell is borderless with 1 point
        /// of padding above and below, and holds a single paragraph whose alignment matches the
        /// cell's horizontal alignment.
        /// </summary>
        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, iTextSharp.text.Font font = null, int verticalAlignment = Element.ALIGN_MIDDLE)
        {
            PdfPCell bodyCell = new PdfPCell
            {
                Border = iTextSharp.text.Rectangle.NO_BORDER,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = verticalAlignment,
                PaddingTop = 1,
                PaddingBottom = 1
            };

            // A bottom border is drawn only on request, and only 0.2 points wide.
            bodyCell.BorderWidthBottom = borderBottom ? 0.2f : 0;
            // A null font falls back to _textFont, so Generate must set the fonts before any cell
            // is built.
            bodyCell.AddElement(new Paragraph(text, font == null ? _textFont : font)
            {
                MultipliedLeading = _textLeadingSmall,
                Alignment = horizontalAlignment
            });
            return bodyCell;
        }

        /// <summary>
        /// Adds no behaviour of its own. Header cells for the item and tax tables all pass through
        /// GenerateHeaderCell.
        /// </summary>
        private static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT)
        {
            return GenerateHeaderCell(text, horizontalAlignment);
        }

        private static PdfPCell GenerateHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT)
        {
            return new PdfPCell(new Paragraph(text, _textFont))
            {
                Border = Rectangle.NO_BORDER,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE
            };
        }

        /// <summary>
        /// Same as GenerateBodyCell, except the text is aligned to the top. This keeps item rows
        /// whose name wraps onto several lines aligned with the numbers next to them.
        /// </summary>
        private static PdfPCell GenerateInvoiceBodyCell(string text, int horizontalAlignment = 0, bool borderBottom = false, iTextSharp.text.Font font = null)
        {
            PdfPCell bodyCell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);
            bodyCell.VerticalAlignment = Element.ALIGN_TOP;
            return bodyCell;
        }

        private static iTextSharp.text.Image GetLogoImage(string base64, int maxWidth, int maxHeight)
        {
            if (string.IsNullOrEmpty(base64))
            {
                return Image.GetInstance((byte[])new ImageConverter().ConvertTo(new System.Drawing.Bitmap(16, 16), typeof(byte[])));
            }
            else
            {
                iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(Convert.FromBase64String(base64));
                image.SetDpi(300, 300);

                if (image.Width < maxWidth && image.Height < maxHeight)
                {
                    image.ScaleToFit(image.Width - 15, image.Height - 15);
                }
                else
                {
                    image.ScaleToFit(maxWidth - 15, maxHeight - 15);
                }

                return image;
            }
        }

        /// <summary>
        /// Encodes the given text as a QR code and returns it as a centred image. It returns null
        /// when the text is null or empty.
        /// </summary>
        private static iTextSharp.text.Image GetQRImage(string qrCode)
        {
            if (string.IsNullOrEmpty(qrCode))
            {
                return null;
            }

            // The QR code is rendered at 100 by 100 pixels with no quiet zone and no
            // human-readable text, and is then scaled in the PDF.
            var barcodeWriter = new BarcodeWriter
            {
                Options = new QrCodeEncodingOptions { Width = 100, Height = 100, Margin = 0, PureBarcode = true },
                Format = BarcodeFormat.QR_CODE
            };

            // The bitmap is converted to PNG bytes because iText loads images from encoded data.
            iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(Helpers.ImageHelper.ToBytes(new Bitmap(barcodeWriter.Write(qrCode)), ImageFormat.Png));

            image.SpacingBefore = 5;
            image.SpacingAfter = 0;

            // The code is fitted into a square of 50 mm (about 141.7 points) on 80 mm paper and 42
            // mm (about 119 points) otherwise.
            image.ScaleToFit(iTextSharp.text.Utilities.MillimetersToPoints(_paperSize == "printer_80" ? 50f : 42f), iTextSharp.text.Utilities.MillimetersToPoints(_paperSize == "printer_80" ? 50f : 42f));
            image.Alignment = Element.ALIGN_CENTER;

            return image;
        }

        /// <summary>
        /// Returns the caption printed under the receipt header: a localized type name with runs of
        /// dashes on both sides, sized to fill the line on the current paper width.
        /// </summary>
        private static string GetInvoiceTypeText(string invoiceDocType, bool isRefundRelatedDocCancel)
        {
            string invoiceType = string.Empty;

            // The dash runs are chosen per paper size and are picked for each caption to suit the
            // length of its label.
            string eightDash = _paperSize == "printer_80" ? "--------" : "-------";
            string nineDash = _paperSize == "printer_80" ? "---------" : "---------";
            string tenDash = _paperSize == "printer_80" ? "----------" : "---------";
            string tenDashElevel = _paperSize == "printer_80" ? "----------" : "---------";
            string elevenDash = _paperSize == "printer_80" ? "-----------" : "-----------";
            string twelveDash = _paperSize == "printer_80" ? "------------" : "-----------";

            // A refund-cancel document always shows the cancel caption, whatever its document
            // type.
            if (isRefundRelatedDocCancel)
            {
                return nineDash + " " + Loc.NormalCancel_C + " " + nineDash;
            }

            // Each known document-type code maps to exactly one caption.
            switch (invoiceDocType)
            {
                case "NI":
                    invoiceType = elevenDash + " " + Loc.NormalInvoice_C + " " + elevenDash;
                    break;
                case "NC":
                    invoiceType = nineDash + " " + Loc.NormalCancel_C + " " + nineDash;
                    break;
                case "AP":
                    invoiceType = twelveDash + " " + Loc.AdvancePaymentInvoice_C + " " + twelveDash;
                    break;
                case "APC":
                    invoiceType = tenDash + " " + Loc.AdvancePaymentCancelInvoice_C + " " + tenDash;
                    break;
                case "IC":
                    invoiceType = twelveDash + " " + Loc.InvoiceCopy_C + " " + elevenDash;
                    break;
                case "ICC":
                    invoiceType = nineDash + " " + Loc.InvoiceCancelCopy_C + " " + nineDash;
                    break;
                case "PI":
                    invoiceType = tenDashElevel + " " + Loc.ProformaInvoice_C + " " + tenDash;
                    break;
                case "PCI":
                    invoiceType = eightDash + " " + Loc.ProformaCancelInvoice_C + " " + eightDash;
                    break;
                case "TI":
                    invoiceType = twelveDash + " " + Loc.TestInvoice_C + " " + twelveDash;
                    break;
                case "TCI":
                    invoiceType = tenDashElevel + " " + Loc.TestCancelInvoice_C + " " + tenDash;
                    break;
                // An unknown or null code gives an empty caption, so the caption cell in the
                // header prints blank.
                default:
                    invoiceType = string.Empty;
                    break;
            }

            return invoiceType;
        }
    }
}
