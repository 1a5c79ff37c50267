/*
 * Builds a narrow receipt-style PDF invoice from an InvoiceReportViewModel and returns it as a
 * byte array. Generate picks the page width, font sizes, logo box and margins from the paper size,
 * and fills the thread-static font fields. It then stacks the sections built by the private
 * helpers, in a fixed order, into one borderless cell of a single-column table. Each helper
 * returns an iTextSharp table made with the shared cell factories and reads those fonts when it
 * runs, so the helpers only work inside Generate after the fonts are set. Which sections and rows
 * appear depends on model values, on the isVATObligee flag and on CurrentUser.Localization.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using SELTATIX.Contracts.Enums;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using Image = iTextSharp.text.Image;
using Rectangle = iTextSharp.text.Rectangle;

namespace LanreVex.BackOffice.PdfReports
{
    /// <summary>
    /// Stateless apart from the static font and style fields below. Generate is its only public
    /// entry point and builds a new document on every call.
    /// </summary>
    public class CashRegisterInvoiceSmall
    {
        /// <summary>
        /// ThreadStatic gives each thread its own copy of these font fields. Generate calls on
        /// different threads therefore keep their own font sizes, and on a thread that has never
        /// run Generate the fields are null.
        /// </summary>
        [ThreadStatic] private static iTextSharp.text.Font _textFont;
        [ThreadStatic] private static iTextSharp.text.Font _textFontBold;
        [ThreadStatic] private static iTextSharp.text.Font _textFontSmall;
        [ThreadStatic] private static iTextSharp.text.Font _textMediumFont;
        [ThreadStatic] private static iTextSharp.text.Font _textMediumFontBold;
        [ThreadStatic] private static iTextSharp.text.Font _largeFont;
        [ThreadStatic] private static iTextSharp.text.Font _largeFontBold;
        /// <summary>
        /// A plain static field, shared by all threads and set once. GenerateTotalsTableCell uses
        /// it as the background of shaded label cells.
        /// </summary>
        private static iTextSharp.text.BaseColor LIGHT_SHADE = new iTextSharp.text.BaseColor(240, 240, 240);
        /// <summary>
        /// Leading multiplier for prose paragraphs such as company text, fiscal references and
        /// notes. Table body text uses the tighter _textLeadingSmall instead.
        /// </summary>
        private static float _textLeading = 1.3f;
        private static float _textLeadingSmall = 1f;

        /// <summary>
        /// Returns null for a null model. Otherwise returns the finished PDF. An isVATObligee value
        /// of false adds the non-binding clause before the fiscal data block.
        /// </summary>
        public static byte[] Generate(InvoiceReportViewModel model, string paperSize, bool isVATObligee)
        {
            if (model == null)
            {
                return null;
            }

            using (var memStream = new MemoryStream())
            {
                int pageWidth = 0;
                float largeFontSize = 0;
                float textFontSize = 0;
                float mediumFontSize = 0;
                int logoWidth = 0;
                int logoHeight = 0;
                int margins = 0;

                // Only "printer_80" selects the 72 mm layout. Any other value, including null,
                // falls into the default case and gets the 57 mm settings, so every local above is
                // overwritten before it is used.
                switch (paperSize)
                {
                    case "printer_80":
                        pageWidth = 72;
                        largeFontSize = 13;
                        textFontSize = 7.5f;
                        mediumFontSize = 8.7f;
                        logoWidth = 170;
                        logoHeight = 100;
                        margins = 18;
                        break;
                    case "printer_58":
                    default:
                        pageWidth = 57;
                        largeFontSize = 11.3f;
                        textFontSize = 6.9f;
                        mediumFontSize = 8.3f;
                        logoWidth = 130;
                        logoHeight = 90;
                        margins = 13;
                        break;
                }

                // The page is always 230 mm tall, and only the width follows the paper size. For
                // example, 72 mm converts to about 204 points, since a millimetre is 72/25.4
                // points.
                Document doc = new iTextSharp.text.Document(
                    new Rectangle(
                        Utilities.MillimetersToPoints(pageWidth),
                        Utilities.MillimetersToPoints(230)));

                // Margins are in points: left and right take the paper-size value (18 or 13), the
                // top is 2 and the bottom is 0.
                doc.SetMargins(margins, margins, 2, 0);

                var writer = PdfWriter.GetInstance(doc, memStream);
                writer.PageEvent = new InvoiceWiterEvents();

                // These fonts are per-thread static fields shared by every helper in this class.
                // They must be assigned before any Generate* helper runs, because each helper reads
                // them at call time and a null font would fall back to the iTextSharp default.
                _textFont = FontHelper.GetUnicodeFont(textFontSize);
                // The small font is fixed at 6.5 for both paper sizes, while every other font size
                // follows the switch above.
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f);
                _textFontBold = FontHelper.GetUnicodeFont(textFontSize, 1);
                _textMediumFont = FontHelper.GetUnicodeFont(mediumFontSize);
                _textMediumFontBold = FontHelper.GetUnicodeFont(mediumFontSize, 1);
                _largeFont = FontHelper.GetUnicodeFont(largeFontSize);
                _largeFontBold = FontHelper.GetUnicodeFont(largeFontSize, 1);

                // Keeps memStream open when the document and writer close, so that this method,
                // not iTextSharp, decides when the stream is disposed.
                writer.CloseStream = false;
                // The document has to be opened before any element is added. The fonts are already
                // assigned at this point, so the helpers called below can read them.
                doc.Open();

                PdfPTable table = new PdfPTable(1);
                table.WidthPercentage = 100;

                // All sections go into this one borderless cell in order, so the receipt reads top
                // to bottom in the order of the AddElement calls.
                PdfPCell containerCell = new PdfPCell();
                containerCell.Border = 0;

                containerCell.AddElement(GenerateInvoiceTopInfo(model, logoWidth, logoHeight));
                containerCell.AddElement(GenerateInvoiceNumber(model));
                // The sales book title and table are added only when a sales book document number
                // exists and the localization is not HR. GenerateInvoiceNumber shows the same
                // number as a row regardless of localization.
                if (!string.IsNullOrEmpty(model.FiscSalesBookDocNo) && CurrentUser.Localization != Localization.Code.HR)
                {
                    Paragraph salesBookTitle = new Paragraph(new Chunk(Localizer.Loc.FiscalSalesBook.ToUpper(), _textMediumFontBold));
                    salesBookTitle.SpacingBefore = 5;
                    containerCell.AddElement(salesBookTitle);
                    containerCell.AddElement(GenerateFiscSalesBookTable(model));
                }
                containerCell.AddElement(GenerateInvoiceTable(model));
                containerCell.AddElement(GenerateTotalsTable(model));
                // The per-rate tax breakdown is added only for invoices in VAT that have a
                // non-zero total tax.
                if (model.IsInVAT && model.TotalTax != 0)
                {
                    containerCell.AddElement(GenerateTaxRatesTable(model));
                }
                // This uses the same Type == "G" filter that GenerateAdvancePaymentTable applies,
                // so that table is only added when it will have at least one row.
                if (model.MoveAdvancePayment.Any(x => x.Type == "G"))
                {
                    containerCell.AddElement(GenerateAdvancePaymentTable(model));
                }
                containerCell.AddElement(GeneratePaymentMethodsTable(model));
                if (model.TotalDiscount != 0)
                {
                    // Only items with a non-zero Rabate are passed on, so each row of the discount
                    // table shows an item that actually had a discount.
                    containerCell.AddElement(GenerateDiscountTable(model.Items.Where(x => x.Rabate != 0).ToList()));
                }
                // This requires a strictly positive excise total. The excise row in the totals
                // table checks only for non-zero and only for HR.
                if (model.TotalExcise > 0)
                {
                    containerCell.AddElement(GenerateExciseTable(model));
                }
                if (!isVATObligee)
                {
                    Paragraph nonBindingL = new Paragraph(new Chunk(Localizer.Loc.NonbindingClause, _textFont));
                    nonBindingL.SpacingAfter = 5f;
                    containerCell.AddElement(nonBindingL);
                }
                // The fiscal data block is always last and always called with QR display on.
                containerCell.AddElement(GenerateFiscalData(model, true));

                table.AddCell(containerCell);

                doc.Add(table);
                doc.Close();

                // doc.Close above has already written the complete PDF into memStream. ToArray
                // copies those bytes into a new array that the caller receives.
                byte[] bytes = memStream.ToArray();
                memStream.Position = 0;
                memStream.Dispose();
                writer.Close();


                return bytes;
            }
        }

        #region Private Methods

        /// <summary>
        /// Builds the header: a centred logo cell, a cell with the company text from
        /// CompanyPrtTextA and, when a receiver is present and allowed, a buyer title row and a
        /// buyer details row.
        /// </summary>
        private static IElement GenerateInvoiceTopInfo(InvoiceReportViewModel model, int logoWidth, int logoHeight)
        {
            PdfPTable table = new PdfPTable(1);
            table.WidthPercentage = 100;
            table.AddCell(new PdfPCell(GetLogoImage(model.CompanyLogo, logoWidth, logoHeight))
            {
                HorizontalAlignment = Element.ALIGN_CENTER,
                Border = 0,
                PaddingBottom = 10
            });

            PdfPCell companyCell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0 };

            Phrase phrase = new Paragraph();

            phrase.Add(new Paragraph(model.CompanyPrtTextA, _textFont) { MultipliedLeading = _textLeading, SpacingAfter = 0 });
            companyCell.AddElement(phrase);


            table.AddCell(companyCell);
            if (model.Receiver != null)
            {
                // The condition reduces to "not (HR and WayOfSale is K)". For example, an HR
                // receiver with WayOfSale "K" gets no buyer block, while an RS receiver with "K"
                // still gets one.
                if (CurrentUser.Localization != Localization.Code.HR ||
                (CurrentUser.Localization == Localization.Code.HR && model.Receiver.WayOfSale != "K"))
                {
                    PdfPCell buyerTitleCell = new PdfPCell
                    {
                        HorizontalAlignment = Element.ALIGN_LEFT,
                        Border = 0,
                        BorderWidthBottom = 0.01f,
                        PaddingTop = 5
                    };

                    buyerTitleCell.AddElement(new Paragraph(model.Receiver != null ? Localizer.Loc.Buyer : " ", _textFontBold));

                    table.AddCell(buyerTitleCell);

                    PdfPCell buyerCell = new PdfPCell()
                    {
                        HorizontalAlignment = Element.ALIGN_LEFT,
                        Border = 0,
                    };

                    buyerCell.AddElement(new Paragraph(model.ReceiverInfo, _textFont) { MultipliedLeading = _textLeading });

                    table.AddCell(buyerCell);
                }
            }

            return table;
        }

        /// <summary>
        /// Builds the large heading ("Invoice" plus a number), an empty row, a separator row and a
        /// two-column key/value table. The key/value widths are 4.5:5.5, so labels take 45% and
        /// values take 55%.
        /// </summary>
        private static IElement GenerateInvoiceNumber(InvoiceReportViewModel model)
        {
            Chunk invoiceText = new Chunk(Localizer.Loc.Invoice + " ", _largeFontBold);
            // The heading shows InvoiceNumber only when the localization is not EU and either
            // Author is "PrometPOS" or FiscalDate has a value. In every other case, including
            // every EU invoice, it shows AcKeyDisplay.
            Chunk invoiceNumber = new Chunk((CurrentUser.Localization != Localization.Code.EU &&
                (model.Author == "PrometPOS" ||
                model.FiscalDate.HasValue) ? model.InvoiceNumber : model.AcKeyDisplay), _largeFont);

            PdfPTable table = new PdfPTable(1);
            table.WidthPercentage = 100;

            Phrase invoiceNumberPhrase = new Paragraph();
            invoiceNumberPhrase.Add(invoiceText);
            invoiceNumberPhrase.Add(invoiceNumber);

            PdfPCell invoiceNumberCell = new PdfPCell(invoiceNumberPhrase)
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                PaddingTop = 20,
                PaddingBottom = 4,
            };

            table.AddCell(invoiceNumberCell);

            PdfPCell copyCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };

            table.AddCell(copyCell);
            table.AddCell(new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthTop = 4
            });

            PdfPCell date_resCell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0, PaddingTop = 10 };

            PdfPTable date_resCellTable = new PdfPTable(new float[] { 4.5f, 5.5f }) { WidthPercentage = 100 };

            // The label and value swap with localization. Non-EU prints AcKeyDisplay under
            // InvoiceInternalNumber, and EU prints InvoiceNumber under FiscalNumber. Either way,
            // the row shows the key that the heading usually leaves out.
            if (!string.IsNullOrEmpty(model.InvoiceNumber))
            {
                date_resCellTable.AddCell(GenerateInvoiceBodyCell(
                    (CurrentUser.Localization != Localization.Code.EU) ? Localizer.Loc.InvoiceInternalNumber : Localizer.Loc.FiscalNumber,
                    0,
                    false,
                    _textFontBold));
                date_resCellTable.AddCell(GenerateInvoiceBodyCell(
                    (CurrentUser.Localization != Localization.Code.EU) ? model.AcKeyDisplay : model.InvoiceNumber,
                    0,
                    false,
                    _textFont));
            }
            // The copy number row appears only for RS and only when CopyNumber is above zero.
            if (model.CopyNumber > 0 && CurrentUser.Localization == Localization.Code.RS)
            {
                date_resCellTable.AddCell(GenerateInvoiceBodyCell(Localizer.Loc.InvoiceCopyNumber, 0, false, _textFontBold));
                date_resCellTable.AddCell(GenerateInvoiceBodyCell(model.CopyNumber.ToString(), 0, false, _textFont));
            }
            date_resCellTable.AddCell(GenerateInvoiceBodyCell(Localizer.Loc.TimeOfIssue, 0, false, _textFontBold));
            // FiscalDate is printed with the full date-time format only when there is no sales
            // book number and FiscalDate is set. Otherwise InvoiceDate is printed date-only, or an
            // empty string is printed when there is no InvoiceDate. For example, a sales book
            // invoice that also has a FiscalDate shows its InvoiceDate.
            date_resCellTable.AddCell(GenerateInvoiceBodyCell(string.IsNullOrEmpty(model.FiscSalesBookDocNo) && model.FiscalDate != null ? model.FiscalDate.Value.ToString(Localizer.Loc.DateTimeFormatFull) : (model.InvoiceDate.HasValue ? model.InvoiceDate.Value.ToString(Localizer.Loc.DateFormat) : string.Empty), 0, false, _textFont));
            // EU takes the location from Issuer.PostName, or an empty value when Issuer is null,
            // and always prints the row. Other localizations print it only when InvoiceLocation is
            // non-empty.
            if (CurrentUser.Localization == Localization.Code.EU)
            {
                date_resCellTable.AddCell(GenerateInvoiceBodyCell(Localizer.Loc.InvoiceLocation, 0, false, _textFontBold));
                date_resCellTable.AddCell(GenerateInvoiceBodyCell(model.Issuer != null ? model.Issuer.PostName : string.Empty, 0, false, _textFont));
            }
            else if (!string.IsNullOrEmpty(model.InvoiceLocation))
            {
                date_resCellTable.AddCell(GenerateInvoiceBodyCell(Localizer.Loc.InvoiceLocation, 0, false, _textFontBold));
                date_resCellTable.AddCell(GenerateInvoiceBodyCell(model.InvoiceLocation, 0, false, _textFont));
            }
            date_resCellTable.AddCell(GenerateInvoiceBodyCell(Localizer.Loc.InvoiceIssuer, 0, false, _textFontBold));
            // ClerkName is shown for EU, and also for documents with neither a FiscalDate nor an
            // InvoiceNumber. All other documents show CompanyOperator.
            date_resCellTable.AddCell(GenerateInvoiceBodyCell((CurrentUser.Localization == Localization.Code.EU || (model.FiscalDate == null && string.IsNullOrEmpty(model.InvoiceNumber)) ? model.ClerkName : model.CompanyOperator), 0, false, _textFont));
            if (!string.IsNullOrEmpty(model.FiscSalesBookDocNo))
            {
                date_resCellTable.AddCell(GenerateInvoiceBodyCell(Localizer.Loc.FiscalSalesBook, 0, false, _textFontBold));
                date_resCellTable.AddCell(GenerateInvoiceBodyCell(model.FiscSalesBookDocNo, 0, false, _textFont));
            }
            // The order and order form rows exist only for Author "PrometIzd". Each value is the
            // number, a space, and then "/" plus the formatted date. When the date is null, only
            // the number and a trailing space remain.
            if (model.Author == "PrometIzd")
            {
                if (!string.IsNullOrEmpty(model.OrderNumber))
                {
                    date_resCellTable.AddCell(GenerateInvoiceBodyCell(Localizer.Loc.Order, 0, false, _textFontBold));
                    date_resCellTable.AddCell(GenerateInvoiceBodyCell(model.OrderNumber + " " + (model.IssueDate == null ? string.Empty : "/" + model.IssueDate.Value.ToString(Localizer.Loc.DateFormat)), 0, false, _textFont));
                }
                if (!string.IsNullOrEmpty(model.DeliveryNumber))
                {
                    date_resCellTable.AddCell(GenerateInvoiceBodyCell(Localizer.Loc.OrderForm, 0, false, _textFontBold));
                    date_resCellTable.AddCell(GenerateInvoiceBodyCell(model.DeliveryNumber + " " + (model.OrderFormDate == null ? string.Empty : "/" + model.OrderFormDate.Value.ToString(Localizer.Loc.DateFormat)), 0, false, _textFont));
                }
            }
            date_resCell.AddElement(date_resCellTable);
            table.AddCell(date_resCell);

            return table;
        }

        /// <summary>
        /// Three label/value paragraphs (set, serial and document number) inside one borderless
        /// cell. It is called only when the document number is non-empty.
        /// </summary>
        private static IElement GenerateFiscSalesBookTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(1) { WidthPercentage = 100 };

            PdfPCell salesBookCell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0 };
            salesBookCell.AddElement(PdfHelper.GetParagraph(Localizer.Loc.FiscalSalesBookSetNumber, model.FiscSalesBookSetNo, _textLeading, _textFontBold, _textFont));
            salesBookCell.AddElement(PdfHelper.GetParagraph(Localizer.Loc.FiscalSalesBookSerialNumber, model.FiscSalesBookSerNo, _textLeading, _textFontBold, _textFont));
            salesBookCell.AddElement(PdfHelper.GetParagraph(Localizer.Loc.FiscalSalesBookDocumentNumber, model.FiscSalesBookDocNo, _textLeading, _textFontBold, _textFont));

            table.AddCell(salesBookCell);

            return table;
        }

        /// <summary>
        /// Four columns with relative widths 2.4:1.6:3:3, which is 24%, 16%, 30% and 30%. Each item
        /// uses a full-width name row, a quantity/unit/price/value row, a full-width note row and,
        /// only when serial numbers exist, a full-width serial row.
        /// </summary>
        private static IElement GenerateInvoiceTable(InvoiceReportViewModel model)
        {
            PdfPTable invoiceTable = new PdfPTable(new float[] { 2.4f, 1.6f, 3f, 3f });
            invoiceTable.WidthPercentage = 100;
            invoiceTable.SpacingBefore = 15f;
            int[] invoiceAligments = new int[] { Element.ALIGN_RIGHT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };
            int index = 0;
            List<string> invoiceTableHeaders = new List<string>()
            {
                Localizer.Loc.Quantity,
                Localizer.Loc.MeasUnit,
                Localizer.Loc.Price,
                Localizer.Loc.Value
            };

            foreach (string headerText in invoiceTableHeaders)
            {
                // Every header except the last gets a right border as a column divider. With four
                // headers, cells 0 to 2 are divided and cell 3 is not.
                invoiceTable.AddCell(GenerateInvoiceHeaderCell(headerText, invoiceAligments[index], index != invoiceTableHeaders.Count - 1));
                index++;
            }
            // Counting restarts at 1, so index == model.Items.Count is true only for the last
            // item. This decides which rows draw the closing bottom line.
            index = 1;

            foreach (var item in model.Items)
            {
                PdfPCell itemNameCell = GenerateInvoiceBodyCell(item.Name?.Trim(), Element.ALIGN_LEFT);
                itemNameCell.Colspan = 4;
                itemNameCell.Border = 0;
                invoiceTable.AddCell(itemNameCell);

                // The value row of the last item gets the bottom line only when that item has no
                // note and no serial numbers. The note row of the last item gets it when there are
                // no serials, and the serial row gets it whenever it is present. A note row is
                // added even for an empty note.
                invoiceTable.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", item.Quantity), invoiceAligments[0],
                    string.IsNullOrEmpty(item.Note) &&
                    (item.SerialNumbers == null || item.SerialNumbers.Count() == 0) &&
                    index == model.Items.Count, _textFont));
                invoiceTable.AddCell(GenerateInvoiceBodyCell(item.Unit, invoiceAligments[1],
                    string.IsNullOrEmpty(item.Note) &&
                    (item.SerialNumbers == null || item.SerialNumbers.Count() == 0) &&
                    index == model.Items.Count, _textFont));
                // Unit price and line total include VAT when the invoice is in VAT, and are net
                // otherwise. This matches the choice made for the totals below.
                invoiceTable.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", model.IsInVAT ? item.PriceWithVAT : item.Price), invoiceAligments[2],
                    string.IsNullOrEmpty(item.Note) &&
                    (item.SerialNumbers == null || item.SerialNumbers.Count() == 0) &&
                    index == model.Items.Count, _textFont));
                invoiceTable.AddCell(GenerateInvoiceBodyCell(string.Format("{0:n2}", model.IsInVAT ? item.TotalPriceWithVAT : item.TotalPrice), invoiceAligments[3],
                    string.IsNullOrEmpty(item.Note) &&
                    (item.SerialNumbers == null || item.SerialNumbers.Count() == 0) &&
                    index == model.Items.Count, _textFont));
                PdfPCell itemNoteCell = GenerateInvoiceBodyCell(item.Note, Element.ALIGN_LEFT,
                    (item.SerialNumbers == null || item.SerialNumbers.Count() == 0) && index == model.Items.Count,
                    _textFont);
                itemNoteCell.Colspan = 4;
                invoiceTable.AddCell(itemNoteCell);

                Paragraph snParagraph = new Paragraph() { MultipliedLeading = _textLeadingSmall };

                if (item.SerialNumbers != null && item.SerialNumbers.Count() > 0)
                {
                    // Each serial is written as its number followed by the quantity in parentheses
                    // with two decimals in the current culture, and entries are joined by ", ".
                    // For example, serials A1 with quantity 1 and B2 with quantity 2 give "A1
                    // (1.00), B2 (2.00)".
                    string serialNumbers = string.Join(", ", item.SerialNumbers.Select(o => o.SerialNo + " (" + o.Qty.ToString("n2") + ")"));
                    snParagraph.Add(new Paragraph(Localizer.Loc.SerialNumber + ": " + serialNumbers, _textFontSmall) { MultipliedLeading = _textLeadingSmall, SpacingBefore = 0 });
                    PdfPCell sNumbersCell = GenerateInvoiceBodyCell(Localizer.Loc.SerialNumber + ": " + serialNumbers,
                    Element.ALIGN_LEFT, index == model.Items.Count, _textFont);
                    sNumbersCell.Colspan = 4;
                    invoiceTable.AddCell(sNumbersCell);
                }
                index++;
            }

            return invoiceTable;
        }

        /// <summary>
        /// A two-column summary of shaded labels and right-aligned amounts. When
        /// MoveGetOutSumResponse is present, its figures take the place of the model totals. A
        /// nested three-column "to pay" table ends it, in a cell spanning both columns.
        /// </summary>
        private static IElement GenerateTotalsTable(InvoiceReportViewModel model)
        {
            PdfPTable totalsTable = new PdfPTable(2);
            totalsTable.WidthPercentage = 100;
            totalsTable.SpacingBefore = 0.8f;
            totalsTable.AddCell(GenerateTotalsTableCell(Localizer.Loc.Total, Element.ALIGN_LEFT, false, true));
            // With a response, the total excludes the 76a-only part. For example, ForPay 120 and
            // ForPay76aOnly 20 give a Total of 100, a BasisODO row of 20 and a to-pay amount of
            // 120.
            totalsTable.AddCell(GenerateTotalsTableCell(
                string.Format("{0:n2}", model.MoveGetOutSumResponse != null ? (model.MoveGetOutSumResponse.ForPay - model.MoveGetOutSumResponse.ForPay76aOnly) : model.TotalAmount),
                Element.ALIGN_RIGHT));
            // The test is >= 0, so a 76a value of zero still adds the BasisODO row whenever a
            // response is present.
            if (model.MoveGetOutSumResponse != null && model.MoveGetOutSumResponse.ForPay76aOnly >= 0)
            {
                totalsTable.AddCell(GenerateTotalsTableCell(Localizer.Loc.BasisODO, Element.ALIGN_LEFT, false, true));
                totalsTable.AddCell(GenerateTotalsTableCell(
                string.Format("{0:n2}", model.MoveGetOutSumResponse.ForPay76aOnly), Element.ALIGN_RIGHT));
            }
            if (model.TotalDiscount != 0)
            {
                totalsTable.AddCell(GenerateTotalsTableCell(Localizer.Loc.Discount, Element.ALIGN_LEFT, false, true));
                totalsTable.AddCell(GenerateTotalsTableCell(
                string.Format("{0:n2}", model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.Discount : model.TotalDiscount), Element.ALIGN_RIGHT));
            }
            if (model.IsInVAT)
            {
                totalsTable.AddCell(GenerateTotalsTableCell(Localizer.Loc.VAT, Element.ALIGN_LEFT, false, true));
                // VAT comes from the response's Tax when a response exists. Otherwise it is the
                // sum of TaxAmount over model.Taxes, so an empty Taxes list gives 0.00.
                totalsTable.AddCell(GenerateTotalsTableCell(
                string.Format("{0:n2}", model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.Tax : model.Taxes.Sum(x => x.TaxAmount)), Element.ALIGN_RIGHT));
            }
            if (CurrentUser.Localization == Localization.Code.HR && model.TotalExcise != 0)
            {
                totalsTable.AddCell(GenerateTotalsTableCell(Localizer.Loc.Excise, Element.ALIGN_LEFT, false, true));
                totalsTable.AddCell(GenerateTotalsTableCell(
                string.Format("{0:n2}", model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.Excise : model.TotalExcise), Element.ALIGN_RIGHT));
            }

            PdfPTable totalPayTable = new PdfPTable(new float[] { 2.5f, 2.5f, 5f });
            totalPayTable.WidthPercentage = 100;
            totalPayTable.SpacingBefore = 0;
            int[] totalAligments = new int[] { Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };
            // This label uses the same 76a condition as the BasisODO row, so both change together.
            // The ?? "" passes empty text when the chosen localized string is null.
            totalPayTable.AddCell(GenerateTotalsTableCell(
                (model.MoveGetOutSumResponse != null && model.MoveGetOutSumResponse.ForPay76aOnly >= 0 ?
                    Localizer.Loc.ForPayArticle76aReport :
                    Localizer.Loc.ToPay) ?? "",
                Element.ALIGN_LEFT, true, true, false));

            totalPayTable.AddCell(GenerateTotalsTableCell((model.Currency), Element.ALIGN_LEFT, true, true, false));

            // The payable amount is the response's ForPay, or TotalAmountWithTax for VAT invoices,
            // or TotalAmount otherwise. GenerateAdvancePaymentTable uses the same order to compute
            // the amount left to pay.
            totalPayTable.AddCell(GenerateTotalsTableCell(
                string.Format("{0:n2}", model.MoveGetOutSumResponse != null ?
                    model.MoveGetOutSumResponse.ForPay : model.IsInVAT ? model.TotalAmountWithTax : model.TotalAmount),
                Element.ALIGN_RIGHT, true, false, false));

            // For HR with DoubleSignCurr, a second line shows the payable amount in "HRK",
            // computed as the amount divided by CurrencyChangePrintCalcRate, and a note shows
            // 1/rate to five decimals. For example, an amount of 100 at a rate of 0.25 prints
            // 400.00, and the note shows 4.00000.
            if (model.DoubleSignCurr && CurrentUser.Localization == Localization.Code.HR)
            {
                totalPayTable.AddCell(GenerateTotalsTableCell(
                    string.Empty, Element.ALIGN_LEFT, false, true));

                totalPayTable.AddCell(GenerateTotalsTableCell(
                    "HRK",
                    Element.ALIGN_LEFT,
                    false,
                    true, true));

                totalPayTable.AddCell(GenerateTotalsTableCell(string.Format("{0:n2}",
                    (model.MoveGetOutSumResponse != null ?
                        model.MoveGetOutSumResponse.ForPay :
                            model.IsInVAT ? model.TotalAmountWithTax : model.TotalAmount) / model.CurrencyChangePrintCalcRate),
                    Element.ALIGN_RIGHT, false, false, true, _textMediumFontBold));

                // An empty first cell followed by a note cell spanning two columns fills all three
                // columns of totalPayTable for this row.
                totalPayTable.AddCell(GenerateTotalsTableCell(string.Empty, Element.ALIGN_LEFT, true, false, false, _textFontSmall));
                PdfPCell convertedPhrazeCell = GenerateTotalsTableCell(string.Format(Localizer.Loc.ConvertedUsingFixedConversionRateEURToHRK,
                    string.Format("{0:n5}", 1/model.CurrencyChangePrintCalcRate)), Element.ALIGN_RIGHT, true, false, false, _textFontSmall);
                convertedPhrazeCell.Colspan = 2;
                convertedPhrazeCell.Border = 0;
                convertedPhrazeCell.BorderWidthTop = 0.2f;
                totalPayTable.AddCell(convertedPhrazeCell);
            }

            // Spanning both columns lets the nested three-column table use the full width of the
            // two-column totals table.
            PdfPCell totalPayTableContainerCell = new PdfPCell() { Border = 0 };
            totalPayTableContainerCell.Colspan = 2;
            totalPayTableContainerCell.Border = 0;
            totalPayTableContainerCell.AddElement(totalPayTable);

            totalsTable.AddCell(totalPayTableContainerCell);

            return totalsTable;
        }

        /// <summary>
        /// Columns with widths 5:3:3 hold the rate with two decimals and a "%" sign, the base
        /// amount and the VAT amount. Only the last Taxes row gets a bottom line.
        /// </summary>
        private static IElement GenerateTaxRatesTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 5f, 3f, 3f });
            table.WidthPercentage = 100;
            table.SpacingBefore = 3f;
            int[] aligments = new int[] { Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };
            int index = 0;
            List<string> tableHeaders = new List<string>();

            tableHeaders.Add(Localizer.Loc.TaxRate);
            tableHeaders.Add(Localizer.Loc.BaseAmountShort);
            tableHeaders.Add(Localizer.Loc.VAT);

            foreach (string headerText in tableHeaders)
            {
                table.AddCell(GenerateHeaderCell(headerText, aligments[index]));
                index++;
            }

            index = 1;
            foreach (var item in model.Taxes)
            {
                table.AddCell(GenerateBodyCell(string.Format("{0:n2}", item.TaxValue) + "%", aligments[0], index == model.Taxes.Count));
                table.AddCell(GenerateBodyCell(string.Format("{0:n2}", item.BaseAmount), aligments[1], index == model.Taxes.Count, _textMediumFont));
                table.AddCell(GenerateBodyCell(string.Format("{0:n2}", item.TaxAmount), aligments[2], index == model.Taxes.Count, _textMediumFont));

                index++;
            }

            return table;
        }

        /// <summary>
        /// Lists every advance payment of Type "G" with its formatted link key and date, then a
        /// line showing invoice VAT minus advance VAT, then the amount left to pay. Columns are
        /// 7:3, so 70% and 30%.
        /// </summary>
        private static IElement GenerateAdvancePaymentTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 7f, 3f }) { WidthPercentage = 100, SpacingBefore = 5 };
            table.AddCell(GenerateHeaderCell(Localizer.Loc.PrePayment));
            table.AddCell(GenerateHeaderCell(Localizer.Loc.Value, Element.ALIGN_RIGHT));

            decimal advanceSum = 0;
            int index = 1;

            var advanceOnly = model.MoveAdvancePayment.Where(x => x.Type == "G");

            foreach (var item in advanceOnly)
            {
                // A null DateTimeIns gives a null argument through ?., which string.Format prints
                // as empty text.
                table.AddCell(GenerateBodyCell(string.Format(Localizer.Loc.AdvancePaymentNumDate, item.AcLinkKey, item.DateTimeIns?.ToString(Localizer.Loc.DateFormat))));
                // The amount is printed as an absolute value, and advanceSum below adds the
                // absolute amounts as well, so a stored value of -50 lowers the left-to-pay figure
                // by 50.
                table.AddCell(GenerateBodyCell(string.Format("{0:n2}", Math.Abs(item.Amount)), Element.ALIGN_RIGHT, false, _textMediumFont));

                index++;
                advanceSum += Math.Abs(item.Amount);
            }

            // advanceOnly is a deferred LINQ query, so Count and Sum each filter
            // MoveAdvancePayment again. The VAT line shows total VAT minus advance VAT. For
            // example, 40 and 10 give "… = 30.00".
            if (advanceOnly.Count() > 0)
            {
                var total = model.Taxes.Sum(x => x.TaxAmount);
                var advance = advanceOnly.Sum(y => y.TaxAmount);

                PdfPCell labelCell = GenerateBodyCell(string.Format(Localizer.Loc.CalculatedVATMinusCalculatedAdvancePayment, string.Format("{0:n2}", total),
                    string.Format("{0:n2}", advance)) + " = " + string.Format("{0:n2}", total - advance), Element.ALIGN_LEFT, bool.Parse("true"), _textFont);
                labelCell.Colspan = 2;
                labelCell.Border = 0;

                table.AddCell(labelCell);
            }

            // calc left to pay
            var totalAmountWithVAT = model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.ForPay :
                    model.IsInVAT ? model.TotalAmountWithTax : model.TotalAmount;

            // Left to pay is the payable amount minus the sum of absolute advances. For example,
            // ForPay 200 with advances of 50 and -30 gives advanceSum 80 and prints 120.00.
            table.AddCell(GenerateTotalsTableCell(Localizer.Loc.LeftToPay, Element.ALIGN_LEFT, true, false));
            table.AddCell(GenerateTotalsTableCell(
                string.Format("{0:n2}", totalAmountWithVAT - advanceSum),
                Element.ALIGN_RIGHT, true, false));

            return table;
        }

        /// <summary>
        /// One row per payment method. Only the last row gets a bottom line.
        /// </summary>
        private static IElement GeneratePaymentMethodsTable(InvoiceReportViewModel model)
        {
            PdfPTable paymentMethodsTable = new PdfPTable(2) { WidthPercentage = 100, SpacingBefore = 5 };
            paymentMethodsTable.AddCell(GenerateHeaderCell(Localizer.Loc.PaymentMethod));
            paymentMethodsTable.AddCell(GenerateHeaderCell(Localizer.Loc.Value, Element.ALIGN_RIGHT));
            int paymentMethodTableRowCount = 1;
            foreach (var item in model.PaymentMethods)
            {
                paymentMethodsTable.AddCell(GenerateBodyCell(item.Name, Element.ALIGN_LEFT, paymentMethodTableRowCount == model.PaymentMethods.Count));
                // The model-currency Amount is printed when the method's currency equals the
                // invoice currency. Any other method shows its AmountCurr instead.
                paymentMethodsTable.AddCell(GenerateBodyCell(string.Format("{0:n2}", item.Currency == model.Currency ? item.Amount : item.AmountCurr), Element.ALIGN_RIGHT,
                    paymentMethodTableRowCount == model.PaymentMethods.Count, _textMediumFont));
                paymentMethodTableRowCount++;
            }

            return paymentMethodsTable;
        }

        /// <summary>
        /// Collects optional reference lines into one paragraph in a fixed order, then adds a QR
        /// row, optional cancellation lines and the centred CompanyPrtTextB footer. The order is:
        /// reference (when any payment method has Code "T"), order number, TRR, protection code,
        /// fiscalization code, the VAT-not-included notice, note, statements and the reverse tax
        /// line.
        /// </summary>
        private static IElement GenerateFiscalData(InvoiceReportViewModel model, bool displayQr)
        {
            PdfPTable referenceTable = new PdfPTable(1) { WidthPercentage = 100 };
            // The float argument is the leading. This outer paragraph only holds the per-line
            // paragraphs added below, and each of those sets its own leading and spacing.
            Paragraph referenceP = new Paragraph(1) { };

            if (model.PaymentMethods.Any(x => x.Code == "T"))
            {
                Paragraph protectionCodeP = new Paragraph();
                protectionCodeP.MultipliedLeading = _textLeading;
                protectionCodeP.Add(new Phrase(Localizer.Loc.Reference + ": ", _textFontBold));
                protectionCodeP.Add(new Phrase(model.AcKeyDisplay, _textFont));

                referenceP.Add(protectionCodeP);
            }

            if (!string.IsNullOrEmpty(model.OrderNumber))
            {
                Paragraph protectionCodeP = new Paragraph();
                protectionCodeP.MultipliedLeading = _textLeading;
                protectionCodeP.Add(new Phrase(Localizer.Loc.OrderNumber + ": ", _textFontBold));
                protectionCodeP.Add(new Phrase(model.OrderNumber, _textFont));

                referenceP.Add(protectionCodeP);
            }

            if (!string.IsNullOrEmpty(model.TRRNumber))
            {
                Paragraph trrCodeP = new Paragraph();
                trrCodeP.MultipliedLeading = _textLeading;
                trrCodeP.Add(new Phrase(Localizer.Loc.TRR + ": ", _textFontBold));
                trrCodeP.Add(new Phrase(model.TRRNumber, _textFont));

                referenceP.Add(trrCodeP);
            }

            if (!string.IsNullOrEmpty(model.ProtectionCode))
            {
                Paragraph protectionCodeP = new Paragraph();
                protectionCodeP.MultipliedLeading = _textLeading;
                protectionCodeP.Add(new Phrase(Localizer.Loc.ProtectionCodeShort + ": ", _textFontBold));
                protectionCodeP.Add(new Phrase(model.ProtectionCode, _textFont));

                referenceP.Add(protectionCodeP);
            }

            if (!string.IsNullOrEmpty(model.FiscalizationCode))
            {
                Paragraph fiscalizationCodeP = new Paragraph();
                fiscalizationCodeP.MultipliedLeading = _textLeading;
                fiscalizationCodeP.SpacingAfter = 10;
                fiscalizationCodeP.Add(new Phrase(Localizer.Loc.FiscalizationCodeShort + ": ", _textFontBold));
                fiscalizationCodeP.Add(new Phrase(model.FiscalizationCode, _textFont));
                referenceP.Add(fiscalizationCodeP);
            }

            if (!model.IsInVAT)
            {
                Paragraph taxNotIncludedP = new Paragraph(Localizer.Loc.VATNotIncluded, _textFontBold);
                taxNotIncludedP.MultipliedLeading = _textLeading;
                taxNotIncludedP.SpacingAfter = 10;

                referenceP.Add(taxNotIncludedP);
            }

            if (!string.IsNullOrEmpty(model.Note))
            {
                Paragraph noteP = new Paragraph();
                noteP.MultipliedLeading = _textLeading;
                noteP.SpacingAfter = 10;
                // The note is passed through PdfHelper.GetNotePlainText before printing, and is
                // printed in the regular text font.
                noteP.Add(new Phrase(PdfHelper.GetNotePlainText(model.Note), _textFont));
                referenceP.Add(noteP);
            }

            if (model.Statements.Count > 0)
            {
                for (int i = 0; i < model.Statements.Count; i++)
                {
                    Paragraph statementParagraph = new Paragraph();
                    // Only the last statement gets 10 points of space after it, so the statements
                    // stay together and the gap comes after the whole group.
                    if (i == model.Statements.Count - 1)
                    {
                        statementParagraph.SpacingAfter = 10;
                    }
                    statementParagraph.MultipliedLeading = _textLeading;
                    statementParagraph.Add(new Phrase(model.Statements[i], _textFont));
                    referenceP.Add(statementParagraph);
                }
            }

            if (model.ReverseTaxItems.Count > 0)
            {
                Paragraph reverseChargeP = new Paragraph();
                reverseChargeP.SpacingAfter = 10;
                reverseChargeP.MultipliedLeading = _textLeading;
                // The description comes from the first reverse tax item only, followed by the AnNo
                // values of all items. For example, AnNo 2 and 5 give "<description> (<position
                // numbers in lower case> 2, 5)".
                reverseChargeP.Add(new Phrase(model.ReverseTaxItems.FirstOrDefault().TaxDescription + " (" + Localizer.Loc.PositionNumbers.ToLower(), _textFont));
                reverseChargeP.Add(new Phrase(" " + string.Join(", ", model.ReverseTaxItems.Select(s => s.AnNo)) + ")", _textFont));
                referenceP.Add(reverseChargeP);
            }

            PdfPCell refCell = new PdfPCell() { Border = 0 };
            refCell.AddElement(referenceP);
            referenceTable.AddCell(refCell);

            PdfPCell imageCell = new PdfPCell() { Border = 0, PaddingTop = 10 };
            // The image row is added in every case, and the QR image is placed in it only when
            // displayQr is true.
            if (displayQr)
            {
                imageCell.AddElement(GetQRImage(model.QRCode));
            }
            referenceTable.AddCell(imageCell);

            // A credit note line is shown when CancelationLinkAcKey is set. EU also adds the
            // canceled invoice's fiscal number under the ProtectionCodeShort label, and only when
            // that number is present.
            if (!string.IsNullOrEmpty(model.CancelationLinkAcKey))
            {
                referenceTable.AddCell(new PdfPCell(new Paragraph(string.Format(Localizer.Loc.CreditCreatedBasedOnDocument,
                    model.CancelationLinkAcKey), _textMediumFont) { MultipliedLeading = _textLeading })
                { Border = 0, PaddingTop = 10 });

                if (!string.IsNullOrEmpty(model.CanceledInvoiceFiscalNumber) && CurrentUser.Localization == Localization.Code.EU)
                {
                    referenceTable.AddCell(new PdfPCell(new Paragraph(Localizer.Loc.ProtectionCodeShort + ": " + model.CanceledInvoiceFiscalNumber,
                        _textFontSmall) { MultipliedLeading = _textLeading })
                    { Border = 0 });
                }
            }

            referenceTable.AddCell(new PdfPCell(new Paragraph(model.CompanyPrtTextB, _textFontSmall) { MultipliedLeading = _textLeading, Alignment = Element.ALIGN_CENTER }) { Border = 0, PaddingTop = 10, HorizontalAlignment = Element.ALIGN_CENTER });

            return referenceTable;
        }

        /// <summary>
        /// Two columns with widths 6.5:3 hold the item name and Rabate with a "%" sign. Rabate uses
        /// its default ToString, not two fixed decimals. Only the first header gets the right
        /// divider, and only the last item row gets a bottom line.
        /// </summary>
        private static IElement GenerateDiscountTable(List<InvoiceItemDataViewModel> items)
        {
            PdfPTable discountTable = new PdfPTable(new float[] { 6.5f, 3f });
            discountTable.WidthPercentage = 100;
            discountTable.SpacingBefore = 5f;
            int[] discountTableAligments = new int[] { Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };
            int index = 0;
            List<string> discountTableHeaders = new List<string>()
            {
                Localizer.Loc.DiscountSpecification,
                Localizer.Loc.Discount
            };

            foreach (string headerText in discountTableHeaders)
            {
                discountTable.AddCell(GenerateInvoiceHeaderCell(headerText, discountTableAligments[index], index != discountTableHeaders.Count - 1));
                index++;
            }

            index = 1;

            foreach (var item in items)
            {
                discountTable.AddCell(GenerateInvoiceBodyCell(item.Name, discountTableAligments[0], index == items.Count));
                discountTable.AddCell(
                    GenerateInvoiceBodyCell(item.Rabate.ToString() + "%", discountTableAligments[1], index == items.Count, _textMediumFont));

                index++;
            }

            return discountTable;
        }

        /// <summary>
        /// Two columns with widths 6.5:3. Headers are always written, and a null Excices list
        /// leaves only the header row. Both row cells use the default text font, and only the last
        /// row gets a bottom line.
        /// </summary>
        private static IElement GenerateExciseTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new float[] { 6.5f, 3f }) { WidthPercentage = 100 };
            int[] aligments = new int[] { Element.ALIGN_LEFT, Element.ALIGN_RIGHT };
            int index = 0;
            List<string> tableHeaders = new List<string>();

            tableHeaders.Add(Localizer.Loc.Excises);
            tableHeaders.Add(Localizer.Loc.Value);

            foreach (string headerText in tableHeaders)
            {
                table.AddCell(GenerateHeaderCell(headerText, aligments[index]));
                index++;
            }

            index = 1;
            if (model.Excices != null)
            {
                foreach (var item in model.Excices)
                {
                    table.AddCell(GenerateBodyCell(item.Name, aligments[0], index == model.Excices.Count));
                    table.AddCell(GenerateBodyCell(string.Format("{0:n2}", item.Value), aligments[1], index == model.Excices.Count));

                    index++;
                }
            }

            return table;
        }

        /// <summary>
        /// Bold text on a light gray background with thin top and bottom lines, at least 16 points
        /// tall. All section headers use it directly or through GenerateInvoiceHeaderCell.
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
        /// A null font falls back to the current thread's _textFont. The paragraph also gets the
        /// alignment because text added with AddElement follows the element's alignment, not the
        /// cell's HorizontalAlignment.
        /// </summary>
        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, iTextSharp.text.Font font = null)
        {
            PdfPCell tableCell = new PdfPCell
            {
                Border = 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                PaddingTop = 1,
                PaddingBottom = 3
            };
            tableCell.BorderWidthBottom = borderBottom ? 0.2f : 0;
            tableCell.AddElement(new Paragraph(text, font == null ? _textFont : font)
            {
                MultipliedLeading = _textLeadingSmall,
                Alignment = horizontalAlignment
            });

            return tableCell;
        }

        /// <summary>
        /// Adds a 0.2 right border so the header row of the invoice and discount tables shows
        /// column dividers.
        /// </summary>
        private static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderRight = true)
        {
            PdfPCell tableCell = GenerateHeaderCell(text, horizontalAlignment);
            tableCell.BorderWidthRight = borderRight ? 0.2f : 0;

            return tableCell;
        }

        /// <summary>
        /// Top alignment keeps the cells of one row aligned at their first line when a neighbouring
        /// cell wraps onto several lines.
        /// </summary>
        private static PdfPCell GenerateInvoiceBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, iTextSharp.text.Font font = null)
        {
            PdfPCell tableCell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);
            tableCell.PaddingTop = 5;
            tableCell.PaddingTop = 3;
            tableCell.VerticalAlignment = Element.ALIGN_TOP;

            return tableCell;
        }

        /// <summary>
        /// An explicit font is used when given. Otherwise shaded cells use _textFontBold, bordered
        /// cells use _textMediumFontBold and all others use _textMediumFont. For example, (label,
        /// LEFT, true, true, false) gives bold text on a shaded background with only a top line,
        /// top padding 6 and bottom padding 3.
        /// </summary>
        private static PdfPCell GenerateTotalsTableCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool border = false, bool backgroundShade = false, bool borderBottom = true, iTextSharp.text.Font font = null)
        {
            PdfPCell phCell = new PdfPCell(new Phrase(new Paragraph(text, font != null ? font : (backgroundShade ? _textFontBold : border ? _textMediumFontBold : _textMediumFont))))
            {
                Border = 0,
                BorderWidthBottom = (border && borderBottom) ? 0.2f : 0,
                BorderWidthTop = (border) ? 0.2f : 0,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = horizontalAlignment,
                PaddingTop = border ? 6 : 3,
                PaddingBottom = border && borderBottom ? 6 : 3
            };
            if (backgroundShade)
            {
                phCell.BackgroundColor = LIGHT_SHADE;
            }

            return phCell;
        }

        private static Image GetLogoImage(string base64, int maxWidth, int maxHeight)
        {
            if (string.IsNullOrEmpty(base64))
            {
                // Without a logo, a blank 16×16 bitmap is returned, so the caller's cell
                // constructor still gets an image.
                return iTextSharp.text.Image.GetInstance((byte[])new ImageConverter().ConvertTo(new Bitmap(16, 16), typeof(byte[])));
            }

            Image logoImage = Image.GetInstance(Convert.FromBase64String(base64));
            logoImage.SetDpi(300, 300);

            // A logo smaller than the box in both dimensions is fitted to its own size minus 15.
            // Otherwise it is fitted to the box minus 15, keeping its aspect ratio. For example,
            // with the 170×100 box a 400×200 logo fits 155×85 and ends up 155×77.5.
            if (logoImage.Width < maxWidth && logoImage.Height < maxHeight)
            {
                logoImage.ScaleToFit(logoImage.Width - 15, logoImage.Height - 15);
            }
            else
            {
                logoImage.ScaleToFit(maxWidth - 15, maxHeight - 15);
            }

            return logoImage;
        }

        /// <summary>
        /// Returns null for an empty code. Otherwise it renders a 100×100 pixel QR code with no
        /// margin, converts it to PNG bytes and scales it to fit a 30 mm square, about 85 points,
        /// centred.
        /// </summary>
        private static Image GetQRImage(string qrCode)
        {
            if (string.IsNullOrEmpty(qrCode))
            {
                return null;
            }

            BarcodeWriter barcodeWriter = new BarcodeWriter();
            barcodeWriter.Options = new QrCodeEncodingOptions { Width = 100, Height = 100, Margin = 0, PureBarcode = true };
            barcodeWriter.Format = BarcodeFormat.QR_CODE;
            Image qrImage = iTextSharp.text.Image.GetInstance(ImageHelper.ToBytes(new Bitmap(barcodeWriter.Write(qrCode)), System.Drawing.Imaging.ImageFormat.Png));
            qrImage.ScaleToFit(Utilities.MillimetersToPoints(30), Utilities.MillimetersToPoints(30));
            qrImage.Alignment = Element.ALIGN_CENTER;

            return qrImage;
        }
        #endregion
    }
}
