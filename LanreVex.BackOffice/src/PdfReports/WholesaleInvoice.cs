/*
 * Builds a wholesale invoice as a PDF and returns its bytes, using iTextSharp for layout and ZXing
 * for the QR code. Generate opens a document over a memory stream and assigns the static fonts
 * that every builder reads. It then adds blocks in a fixed top-to-bottom order: company header,
 * buyer and recipient, dates and order data, invoice number, header text, item table, totals, tax
 * rates, optional excise table, optional clause, reference block with QR code, and an optional
 * signature block. Each Generate* builder turns part of the InvoiceReportViewModel into a table or
 * paragraph, and shared cell helpers keep borders, padding and fonts consistent. Many blocks
 * differ by CurrentUser.Localization and by whether the invoice counts as issued, meaning
 * FiscalDate is set or InvoiceNumber is non-empty.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using SELTATIX.Contracts.Enums;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using LanreVex_Data.Localizations;
using static LanreVex_Data.Localizations.Localizer;
using System;
using System.Collections.Generic;
using System.Linq;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

namespace LanreVex.BackOffice.PdfReports
{
    public class WholesaleInvoice
    {
        /// <summary>
        /// Light grey background for the label cells of the totals table, set in
        /// GenerateTotalsTableCell when backgroundShade is true.
        /// </summary>
        static readonly BaseColor LIGHT_SHADE = new BaseColor(0xF0, 0xF0, 0xF0);
        /// <summary>
        /// Leading multipliers: 1.3 spaces out header and reference paragraphs, and 1 keeps the
        /// lines inside item, tax and excise rows tight.
        /// </summary>
        private static float _textLeading = 1.3f;
        static float _textLeadingSmall = 1f;
        /// <summary>
        /// These fonts are static and stay null until Generate assigns them, so every builder below
        /// depends on Generate having run first in the same call.
        /// </summary>
        private static Font _textFont;
        private static Font _textFontBold;
        private static Font _textFontSmall;
        private static Font _largeFont;
        private static Font _largeFontBold;
        /// <summary>
        /// Returns null for a null model, otherwise the finished PDF bytes. isPreview passes the
        /// uppercased preview label to the page event handler, and null when not a preview. When
        /// isVATObligee is false, the nonbinding clause paragraph is added after the tax tables.
        /// </summary>
        public static byte[] Generate(InvoiceReportViewModel model, bool isPreview, bool isVATObligee)
        {
            if (model == null)
            {
                return null;
            }

            using (var stream = new System.IO.MemoryStream())
            {
                Document document = new Document();
                // The margin order is left, right, top, bottom, so the left edge gets 55 points
                // and the other three sides are narrower.
                document.SetMargins(55, 28, 22, 22);

                PdfWriter writer = PdfWriter.GetInstance(document, stream);
                // The page event handler is attached before document.Open so it is in place for
                // the first page.
                writer.PageEvent = new InvoiceWiterEvents(isPreview ? Loc.Preview.ToUpper() : null);
                // Fonts are assigned on each call, before any builder runs, because all builders
                // read these static fields.
                _textFont = FontHelper.GetUnicodeFont(7.7f);
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f);
                _textFontBold = FontHelper.GetUnicodeFont(7.7f, Font.BOLD);
                _largeFont = FontHelper.GetUnicodeFont(16);
                _largeFontBold = FontHelper.GetUnicodeFont(16, Font.BOLD);
                // Stops PdfWriter from closing the memory stream when the document closes, so
                // ToArray can still read the stream afterwards.
                writer.CloseStream = false;
                document.Open();
                // The order of these Add calls is the order of the blocks on the page.
                document.Add(GenerateInvoiceTopInfo(model));
                document.Add(GenerateReceiverData(model));
                document.Add(GenerateInvoiceData(model));
                document.Add(GenerateInvoiceNumber(model));
                document.Add(GenerateHeaderText(model));
                document.Add(GenerateInvoiceTable(model));
                document.Add(GenerateTotalsTable(model));
                document.Add(GenerateTaxRatesTable(model));

                // The excise table is added only for the BG localization and only when TotalExcise
                // is positive. The excise row in the totals table uses a non-zero test instead.
                if (CurrentUser.Localization == Localization.Code.BG && model.TotalExcise > 0)
                {
                    document.Add(GenerateExciseTable(model));
                }

                if (!isVATObligee)
                {
                    document.Add(new Paragraph(new Chunk(Loc.NonbindingClause, _textFont)) { SpacingAfter = 5 });
                }

                // The QR code flag is always true here. The QR image still appears only when
                // model.QRCode is non-empty.
                document.Add(GenerateReferenceData(model, true));

                if (CurrentUser.Localization == Localization.Code.UA)
                {
                    document.Add(GenerateSignature());
                }

                // Closing the document writes the remaining PDF content into the stream, so it
                // must come before ToArray.
                document.Close();

                // ToArray copies the bytes out, so the returned array does not depend on the
                // stream after it is disposed.
                var bytes = stream.ToArray();
                stream.Position = 0;
                stream.Dispose();
                writer.Close();
                return bytes;
            }
        }

        /// <summary>
        /// Two-column header row: the company logo sits left, top-aligned. Two right-aligned text
        /// blocks sit on the right, CompanyPrtTextA in the normal font with 5 points below it, then
        /// CompanyPrtTextB in the small font.
        /// </summary>
        private static IElement GenerateInvoiceTopInfo(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(2) { WidthPercentage = 100 };
            // GetLogoImage returns a blank 16x16 image when there is no logo, so this cell always
            // holds an image. The false argument leaves the image at its own scaled size instead
            // of fitting it to the cell.
            table.AddCell(new PdfPCell(GetLogoImage(model.CompanyLogo), false) { HorizontalAlignment = Element.ALIGN_LEFT, VerticalAlignment = Element.ALIGN_TOP, Border = 0 });

            PdfPCell cell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_RIGHT,
                Border = 0
            };
            Paragraph p = new Paragraph();
            p.Add(new Paragraph(model.CompanyPrtTextA, _textFont)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_RIGHT,
                SpacingAfter = 5,
            });
            p.Add(new Paragraph(model.CompanyPrtTextB, _textFontSmall)
            {
                MultipliedLeading = _textLeading,
                Alignment = Element.ALIGN_RIGHT
            });
            cell.AddElement(p);
            table.AddCell(cell);
            return table;
        }

        /// <summary>
        /// Two-by-two table. The first row holds small captions with a thin bottom rule, and the
        /// second row holds the buyer text on the left and the recipient text on the right.
        /// </summary>
        public static IElement GenerateReceiverData(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(2)
            {
                WidthPercentage = 100
            };

            // Header
            PdfPCell headerBuyer = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 0.01f,
                PaddingTop = 15
            };
            // A single space replaces the caption when there is no receiver, so the caption row
            // keeps its height and rule even when a party is missing.
            headerBuyer.AddElement(new Paragraph(model.Receiver != null ? Loc.Buyer : " ", _textFontSmall));
            table.AddCell(headerBuyer);

            PdfPCell headerThirdPart = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 0.01f,
                PaddingTop = 15
            };
            headerThirdPart.AddElement(new Paragraph(model.ThirdPerson != null ? Loc.Recipient : " ", _textFontSmall));
            table.AddCell(headerThirdPart);

            // Right padding of 50 keeps the buyer text from running up against the recipient
            // column.
            PdfPCell cellLeft = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                PaddingRight = 50
            };
            // The receiver cell is added even when empty, because the row needs both cells to stay
            // complete.
            if (model.Receiver != null)
            {
                cellLeft.AddElement(new Paragraph(model.ReceiverInfo, _textFont) { MultipliedLeading = _textLeading });
            }

            table.AddCell(cellLeft);
            PdfPCell cellRight = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
            };
            if (model.ThirdPerson != null)
            {
                cellRight.AddElement(new Paragraph(model.ThirdPartyInfo, _textFont) { MultipliedLeading = _textLeading });
            }
            table.AddCell(cellRight);
            return table;
        }

        /// <summary>
        /// Three-column block. Each column holds a nested label/value table: dates in the first,
        /// order and order form references in the second, clerk and time of issue in the third.
        /// </summary>
        private static IElement GenerateInvoiceData(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(3)
            {
                WidthPercentage = 100,
                SpacingBefore = 25,
            };
            PdfPCell cellOne = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };
            PdfPTable innerTable = new PdfPTable(new float[] { 4, 6 }) { WidthPercentage = 100 };
            CreateInvoiceDataTableCell(innerTable, Loc.DateOfServiceShort, model.Date?.ToString(Loc.DateFormat));
            CreateInvoiceDataTableCell(innerTable, Loc.CurrencyDate, model.PaymentDate?.ToString(Loc.DateFormat));

            // Before the invoice is issued the place comes from UserPostName, and once it is
            // issued it comes from InvoiceLocation only, which may leave it empty. Either way a
            // non-empty place gets ", " appended so the delivery date can follow it.
            var place = !string.IsNullOrEmpty(model.UserPostName) ? model.UserPostName + ", " : string.Empty;
            if (model.FiscalDate != null || !string.IsNullOrEmpty(model.InvoiceNumber))
            {
                place = !string.IsNullOrEmpty(model.InvoiceLocation) ? model.InvoiceLocation + ", " : string.Empty;
            }

            // An empty place switches the label to the plain date label. Otherwise the value is
            // the place followed by the delivery date; with no DeliveryDate only the place and its
            // trailing ", " are printed.
            CreateInvoiceDataTableCell(innerTable, string.IsNullOrEmpty(place) ? Loc.Date : Loc.ContractPlaceDate, place + model.DeliveryDate?.ToString(Loc.DateFormat));
            cellOne.AddElement(innerTable);
            table.AddCell(cellOne);

            cellOne = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };
            innerTable = new PdfPTable(new float[] { 4, 6 }) { WidthPercentage = 100 };
            // Custom OrderText overrides the default label. The value is the formatted order
            // number, with "/" and the issue date appended only when IssueDate is set.
            CreateInvoiceDataTableCell(innerTable, string.IsNullOrEmpty(model.OrderText) ? Loc.Order : model.OrderText,
               InvoiceHelper.FormatAcKey(model.OrderNumber) + (model.IssueDate == null ? string.Empty : "/" + model.IssueDate?.ToString(Loc.DateFormat)));
            // The same pattern applies to the order form: a custom label when given, the delivery
            // number, then "/date" only when OrderFormDate is set.
            CreateInvoiceDataTableCell(innerTable, string.IsNullOrEmpty(model.OrderFormText) ? Loc.OrderForm : model.OrderFormText,
                model.DeliveryNumber + (model.OrderFormDate == null ? string.Empty : "/" + model.OrderFormDate?.ToString(Loc.DateFormat)));
            cellOne.AddElement(innerTable);
            table.AddCell(cellOne);

            cellOne = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };
            // Equal 5:5 widths here, unlike the 4:6 split of the other two columns, give the clerk
            // label more room.
            innerTable = new PdfPTable(new float[] { 5, 5 }) { WidthPercentage = 100 };
            CreateInvoiceDataTableCell(innerTable, Loc.Clerk, model.ClerkName);
            // Time of issue appears only once the invoice is issued, using the same
            // FiscalDate/InvoiceNumber test as the place logic above.
            if (model.FiscalDate != null || !string.IsNullOrEmpty(model.InvoiceNumber))
            {
                CreateInvoiceDataTableCell(innerTable, Loc.TimeOfIssue, model.FiscalDate?.ToString(Loc.DateTimeFormat));
            }
            cellOne.AddElement(innerTable);
            table.AddCell(cellOne);
            return table;
        }

        /// <summary>
        /// Appends exactly two cells to the given table, a bold title and a regular value, so on a
        /// two-column table each call fills one row. It returns the same table it was given.
        /// </summary>
        private static IElement CreateInvoiceDataTableCell(PdfPTable table, string title, string data)
        {
            var cell = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };
            cell.AddElement(new Paragraph(title, _textFontBold));
            table.AddCell(cell);

            cell = new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            };
            cell.AddElement(new Paragraph(data, _textFont));
            table.AddCell(cell);
            return table;
        }

        private static IElement GenerateHeaderText(InvoiceReportViewModel model)
        {
            // Free header text from the model, placed 15 points below the invoice number block.
            return new Paragraph(model.Header, _textFont)
            {
                SpacingBefore = 15
            };
        }

        /// <summary>
        /// Builds one line made of a bold title, a space, then the value in the regular font, all
        /// within a single paragraph.
        /// </summary>
        private static IElement GenerateInvoiceDataParagraph(string title, string data = null)
        {
            Paragraph invoiceData = new Paragraph { MultipliedLeading = _textLeading };
            invoiceData.Add(new Chunk(title + ' ', _textFontBold));
            invoiceData.Add(new Chunk(data, _textFont));
            return invoiceData;
        }

        /// <summary>
        /// Three-column table (6:4:5) in two rows. Row one holds "Invoice &lt;number&gt;" in the
        /// large font, an empty spacer, and a secondary number or blank; all three cells carry a
        /// bottom rule of width 1. Row two holds two blank cells and the copy number or a blank.
        /// </summary>
        private static IElement GenerateInvoiceNumber(InvoiceReportViewModel model)
        {
            var invoiceNumberTextChunk = new Chunk(Loc.Invoice + " ", _largeFontBold);
            var invoiceNumberValueChunk = new Chunk();
            // Outside UA, an issued invoice shows InvoiceNumber as the main number and an unissued
            // one shows AcKeyDisplay. UA always shows AcKeyDisplay as the main number.
            if (CurrentUser.Localization != Localization.Code.UA)
            {
                invoiceNumberValueChunk = new Chunk((model.FiscalDate != null || !string.IsNullOrEmpty(model.InvoiceNumber)) ? model.InvoiceNumber : model.AcKeyDisplay, _largeFont);
            }
            else
            {
                invoiceNumberValueChunk = new Chunk(model.AcKeyDisplay, _largeFont);
            }
           
            PdfPTable invoiceNumberTable = new PdfPTable(new float[] { 6, 4, 5 })
            {
                WidthPercentage = 100
            };

            Paragraph p = new Paragraph();
            p.Add(invoiceNumberTextChunk);
            p.Add(invoiceNumberValueChunk);
            PdfPCell cell = new PdfPCell(p)
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 1,
                PaddingTop = 20,
                PaddingBottom = 8
            };
            invoiceNumberTable.AddCell(cell);

            PdfPCell emptyCell = new PdfPCell()
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthBottom = 1,
            };
            invoiceNumberTable.AddCell(emptyCell);

            // The third cell of row one swaps numbers by localization. Outside UA it shows the
            // internal-number label with AcKeyDisplay, and in UA it shows the fiscal-number label
            // with InvoiceNumber. The else branch adds a bordered blank so the row still has three
            // cells and an unbroken rule.
            if (!string.IsNullOrEmpty(model.InvoiceNumber) || model.FiscalDate != null)
            {
                Paragraph p1 = new Paragraph();
                p1.Add(new Chunk(CurrentUser.Localization != Localization.Code.UA ? Loc.InvoiceInternalNumber : Loc.FiscalNumberShort + " ", _textFontBold));
                p1.Add(new Chunk(CurrentUser.Localization != Localization.Code.UA ? model.AcKeyDisplay : model.InvoiceNumber, _textFont));
                PdfPCell textCell = new PdfPCell(p1)
                {
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    VerticalAlignment = Element.ALIGN_BOTTOM,
                    Border = 0,
                    BorderWidthBottom = 1,
                    PaddingBottom = 5,
                };
                invoiceNumberTable.AddCell(textCell);
            }
            else
            {
                invoiceNumberTable.AddCell(new PdfPCell
                {
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    Border = 0,
                    BorderWidthBottom = 1,
                    PaddingBottom = 5,
                });
            }

            // Row two begins here. These two unbordered cells sit under the title and spacer so
            // the copy number lands in the third column.
            invoiceNumberTable.AddCell(new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0,
                BorderWidthTop = 6
            });

            invoiceNumberTable.AddCell(new PdfPCell
            {
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            });

            // The copy number is printed only for the SI localization and only when it is
            // above zero. Otherwise an empty cell completes the second row.
            if (model.CopyNumber > 0 && CurrentUser.Localization == Localization.Code.SI)
            {
                Paragraph p2 = new Paragraph();
                p2.Add(new Chunk(Loc.InvoiceCopyNumber + " ", _textFontBold));
                p2.Add(new Chunk(model.CopyNumber.ToString(), _textFont));
                cell = new PdfPCell(p2)
                {
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    Border = 0,
                };
                invoiceNumberTable.AddCell(cell);
            }
            else
            {
                invoiceNumberTable.AddCell(new PdfPCell
                {
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    Border = 0,
                });
            }
            return invoiceNumberTable;
        }

        /// <summary>
        /// Item table with eight columns whose relative widths sum to 18.9, so the title column
        /// gets about 24% of the width and the quantity column about 9%. The header row comes
        /// first, then one row per item.
        /// </summary>
        private static IElement GenerateInvoiceTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new[] { 3f, 4.5f, 1.7f, 1.3f, 2f, 1.7f, 1.7f, 3f });
            table.WidthPercentage = 100;
            table.SpacingBefore = 20;

            // One alignment per column: text columns are left-aligned and numeric columns
            // right-aligned. The same array serves the header and body cells by column position.
            var alignment = new[] { Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_LEFT
            , Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };

            var texts = new List<string>
            {
                Loc.Ident,
                Loc.Title,
                Loc.Quantity,
                Loc.MeasUnit,
                Loc.Price,
                Loc.RebatePercent,
                Loc.VATPercent,
                Loc.ValueWithoutTax,
            };

            var index = 0;
            foreach (var t in texts)
            {
                // Every header cell except the eighth gets a right-hand rule. For example, at
                // index 7, which equals texts.Count - 1, borderRight becomes false.
                table.AddCell(GenerateInvoiceHeaderCell(t, alignment[index],(index == texts.Count - 1) == false));
                index++;
            }

            // The body index starts at 1 so that only the last item row has index equal to
            // Items.Count and gets the bottom rule. With three items only the third row is
            // underlined, and with no items only the header row is drawn.
            index = 1;
            foreach (InvoiceItemDataViewModel item in model.Items)
            {
                //Ident
                table.AddCell(GenerateInvoiceBodyCell(item.Ident.ToString(), alignment[0], index == model.Items.Count));

                // The title cell stacks the item name in the normal font and then, only when
                // present, the note and the description in the small font, all with tight leading.
                var textParagraph = new Paragraph
                {
                    MultipliedLeading = _textLeadingSmall,
                };
                textParagraph.Add(new Paragraph(item.Name, _textFont)
                {
                    MultipliedLeading = _textLeadingSmall,
                });

                if (!string.IsNullOrEmpty(item.Note))
                {
                    textParagraph.Add(new Paragraph(item.Note, _textFontSmall)
                    {
                        MultipliedLeading = _textLeadingSmall,
                        SpacingBefore = 0
                    });
                }

                if (!string.IsNullOrEmpty(item.Description))
                {
                    textParagraph.Add(new Paragraph(item.Description, _textFontSmall)
                    {
                        MultipliedLeading = _textLeadingSmall,
                        SpacingBefore = 0
                    });
                }

                //Title
                var titleCell = GenerateInvoiceBodyCell("", alignment[1], index == model.Items.Count);
                // The title cell starts from an empty string so it shares the body cell styling,
                // and the stacked paragraph is then added to it.
                titleCell.AddElement(textParagraph);
                table.AddCell(titleCell);

                //Quantity
                table.AddCell(GenerateInvoiceBodyCell($"{item.Quantity:n2}", alignment[2], index == model.Items.Count));

                //MeasUnit
                table.AddCell(GenerateInvoiceBodyCell(item.Unit, alignment[3], index == model.Items.Count));

                //Price
                table.AddCell(GenerateInvoiceBodyCell($"{item.Price:n2}", alignment[4], index == model.Items.Count));

                //Rebate Percent
                table.AddCell(GenerateInvoiceBodyCell($"{item.Rabate:n2}", alignment[5], index == model.Items.Count));

                //VAT Percent
                table.AddCell(GenerateInvoiceBodyCell($"{item.VAT:n2}", alignment[6], index == model.Items.Count));

                //Value Without Tax
                table.AddCell(GenerateInvoiceBodyCell($"{item.TotalPrice:n2}", alignment[7], index == model.Items.Count));

                index++;
            }
            return table;
        }

        /// <summary>
        /// Three columns (10:3:3). Each row is an empty spacer, a shaded bold label, and a value
        /// aligned by 2, which is right alignment. Rows are added in threes so every row is
        /// complete.
        /// </summary>
        private static IElement GenerateTotalsTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new[] { 10f, 3f, 3f }) { WidthPercentage = 100, SpacingBefore = 0.8f };
            table.AddCell(GenerateTotalsTableCell(string.Empty));
            table.AddCell(GenerateTotalsTableCell(Loc.Total, 0, false, true));
            // With a MoveGetOutSumResponse the total is ForPay minus ForPay76aOnly minus Tax,
            // otherwise TotalAmount. For example, ForPay 122, ForPay76aOnly 0 and Tax 22 give
            // 100.00.
            table.AddCell(GenerateTotalsTableCell($"{(model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.ForPay - model.MoveGetOutSumResponse.ForPay76aOnly - model.MoveGetOutSumResponse.Tax : model.TotalAmount):n2}", 2));

            // The null-conditional access yields null when there is no response, and null >= 0 is
            // false, so the row is skipped. With a response, a ForPay76aOnly of 0 still shows the
            // row.
            if(model.MoveGetOutSumResponse?.ForPay76aOnly >= 0)
            {
                table.AddCell(GenerateTotalsTableCell(string.Empty));
                table.AddCell(GenerateTotalsTableCell(Loc.BasisODO, 0, false, true));
                table.AddCell(GenerateTotalsTableCell($"{model.MoveGetOutSumResponse.ForPay76aOnly:n2}", 2));
            }

            // Whether the row appears depends on model.TotalDiscount, while its value comes from
            // the response when one is present.
            if (model.TotalDiscount != 0)
            {
                table.AddCell(GenerateTotalsTableCell(string.Empty));
                table.AddCell(GenerateTotalsTableCell(Loc.Discount, 0, false, true));
                table.AddCell(GenerateTotalsTableCell($"{(model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.Discount : model.TotalDiscount):n2}", 2));
            }

            table.AddCell(GenerateTotalsTableCell(string.Empty));
            table.AddCell(GenerateTotalsTableCell(Loc.VAT, 0, false, true));
            // VAT comes from the response when present, otherwise from the sum of TaxAmount over
            // model.Taxes.
            table.AddCell(GenerateTotalsTableCell($"{(model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.Tax : model.Taxes.Sum(x => x.TaxAmount)):n2}", 2));

            // Excise row only for BG with a non-zero TotalExcise, valued from the response when
            // present.
            if(CurrentUser.Localization == Localization.Code.BG && model.TotalExcise != 0)
            {
                table.AddCell(GenerateTotalsTableCell(string.Empty));
                table.AddCell(GenerateTotalsTableCell(Loc.Excise, 0, false, true));
                table.AddCell(GenerateTotalsTableCell($"{(model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.Excise : model.TotalExcise):n2}", 2));
            }

            table.AddCell(GenerateTotalsTableCell(string.Empty));
            // The final row is the only bordered one, with top and bottom rules and padding of 6.
            // Its label switches to the article 76a wording under the same ForPay76aOnly >= 0
            // condition as the row above, and the currency is appended.
            table.AddCell(GenerateTotalsTableCell((model.MoveGetOutSumResponse != null && model.MoveGetOutSumResponse.ForPay76aOnly >= 0 ? Loc.ForPayArticle76aReport : Loc.ToPay) + ' ' + model.Currency, 0, true, true));
            // The amount due is ForPay from the response, otherwise TotalAmountWithTax, and is
            // shown in the bordered style to match its label.
            table.AddCell(GenerateTotalsTableCell($"{(model.MoveGetOutSumResponse != null ? model.MoveGetOutSumResponse.ForPay : model.TotalAmountWithTax):n2}", 2, true));
            return table;
        }

        /// <summary>
        /// Tax summary table with four columns (10:3:3:4) and grey header cells. Each tax produces
        /// a row of name, base, tax and amount to pay, and only the last row gets a bottom rule.
        /// When Taxes is null only the header is drawn.
        /// </summary>
        private static IElement GenerateTaxRatesTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new[] { 10f, 3f, 3f, 4f }) { WidthPercentage = 100, SpacingBefore = 5 };

            var index = 0;

            var alignment = new[]
            {
                Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT
            };
            var texts = new List<string>();
            texts.Add(Loc.TaxRates.ToUpperInvariant());
            texts.Add(Loc.BaseAmountShort);
            texts.Add(Loc.VAT);
            texts.Add(Loc.Value);

            foreach (var t in texts)
            {
                // The header index runs from 0 to pick each column's alignment. It is then reset
                // to 1 for the body, where it serves as the row counter for the last-row test.
                table.AddCell(GenerateHeaderCell(t, alignment[index]));
                index++;
            }

            //Body
            index = 1;
            if (model.Taxes != null)
            {
                foreach (InvoiceTaxDataViewModel item in model.Taxes)
                {
                    //Tax name
                    table.AddCell(GenerateBodyCell(item.TaxName, alignment[0], index == model.Taxes.Count));
                    //Base amount
                    table.AddCell(GenerateBodyCell($"{item.BaseAmount:n2}", alignment[1], index == model.Taxes.Count));
                    //TAX amount
                    table.AddCell(GenerateBodyCell($"{item.TaxAmount:n2}", alignment[2], index == model.Taxes.Count));
                    //To pay amount
                    table.AddCell(GenerateBodyCell($"{item.PayAmount:n2}", alignment[3], index == model.Taxes.Count));
                    index++;
                }
            }

            return table;
        }

        /// <summary>
        /// Two-column excise table (8:2) built the same way as the tax table: grey headers, one row
        /// per excise, a bottom rule on the last row, and only the header when Excices is null.
        /// </summary>
        private static IElement GenerateExciseTable(InvoiceReportViewModel model)
        {
            PdfPTable table = new PdfPTable(new[] { 8f, 2f}) { WidthPercentage = 100};

            var index = 0;

            var alignment = new[]
            {
                Element.ALIGN_LEFT, Element.ALIGN_RIGHT
            };
            var texts = new List<string>();
            texts.Add(Loc.Excises);
            texts.Add(Loc.Value);

            foreach (var t in texts)
            {
                table.AddCell(GenerateHeaderCell(t, alignment[index]));
                index++;
            }

            //Body
            index = 1;
            if (model.Excices != null)
            {
                foreach (InvoiceExciseDataViewModel item in model.Excices)
                {
                    //Excise name
                    table.AddCell(GenerateBodyCell(item.Name, alignment[0], index == model.Excices.Count));
                    //Excise value                    
                    table.AddCell(GenerateBodyCell($"{item.Value:n2}", alignment[1], index == model.Excices.Count));
                    index++;
                }
            }

            return table;
        }
        /// <summary>
        /// Two-column block (4:2). The left cell stacks payment, code, note, statement,
        /// reverse-tax, credit and reference paragraphs inside one outer paragraph, and the right
        /// cell holds the QR image or stays empty.
        /// </summary>
        private static IElement GenerateReferenceData(InvoiceReportViewModel model, bool displayQrCode)
        {
            PdfPTable table = new PdfPTable(new float[] { 4, 2 })
            {
                WidthPercentage = 100,
                SpacingBefore = 10
            };
            
            Paragraph p = new Paragraph(1);
            // The payment method appears only when it is set and the invoice is issued. Outside UA
            // the display text is printed, and in UA the raw PaymentMethod value.
            if (!string.IsNullOrEmpty(model.PaymentMethod) && (model.FiscalDate != null || !string.IsNullOrEmpty(model.InvoiceNumber)))
            {
                Paragraph centralBankId = new Paragraph();
                centralBankId.SpacingAfter = 10;
                centralBankId.MultipliedLeading = _textLeading;
                centralBankId.Add(new Phrase(Loc.PaymentMethod + ": ", _textFontBold));
                centralBankId.Add(new Phrase(CurrentUser.Localization != Localization.Code.UA ? model.PaymentMethodDisplay : model.PaymentMethod, _textFont));
                p.Add(centralBankId);
            }

            // The protection and fiscalization code lines appear when their code is set or the
            // invoice is issued, so an issued invoice can show a label with an empty value.
            if (!string.IsNullOrEmpty(model.ProtectionCode) || model.FiscalDate != null || !string.IsNullOrEmpty(model.InvoiceNumber))
            {
                Paragraph protectionCode = new Paragraph();
                protectionCode.MultipliedLeading = _textLeading;
                protectionCode.Add(new Phrase(Loc.ProtectionCodeShort + ": ", _textFontBold));
                protectionCode.Add(new Phrase(model.ProtectionCode, _textFont));
                p.Add(protectionCode);
            }

            if (!string.IsNullOrEmpty(model.FiscalizationCode) || model.FiscalDate != null || !string.IsNullOrEmpty(model.InvoiceNumber))
            {
                Paragraph fiscalizationCode = new Paragraph();
                fiscalizationCode.SpacingAfter = 10;
                fiscalizationCode.MultipliedLeading = _textLeading;
                fiscalizationCode.Add(new Phrase(Loc.FiscalizationCodeShort + ": ", _textFontBold));
                fiscalizationCode.Add(new Phrase(model.FiscalizationCode, _textFont));
                p.Add(fiscalizationCode);
            }

            if (!string.IsNullOrWhiteSpace(model.Note))
            {
                Paragraph note = new Paragraph();
                note.SpacingAfter = 10;
                note.MultipliedLeading = _textLeading;
                note.Add(new Phrase(Loc.Note + ": ", _textFontBold));
                note.Add(new Phrase(PdfHelper.GetNotePlainText(model.Note), _textFont));
                p.Add(note);
            }

            // Each statement gets its own paragraph, and only the last one gets 10 points of
            // spacing after it to separate the group from what follows.
            if (model.Statements.Count > 0)
            {
                for (int i = 0; i < model.Statements.Count; i++)
                {
                    Paragraph statements = new Paragraph();
                    if (i == model.Statements.Count - 1)
                    {
                        statements.SpacingAfter = 10;
                    }
                    statements.MultipliedLeading = _textLeading;
                    statements.Add(new Phrase(model.Statements[i], _textFont));
                    p.Add(statements);
                }
            }

            // Prints the first item's TaxDescription, then the lowercased position-numbers label
            // and every item's AnNo in parentheses. For items with AnNo 2 and 5 the line ends with
            // " 2, 5)".
            if (model.ReverseTaxItems.Count > 0)
            {
                Paragraph reverseTax = new Paragraph();
                reverseTax.SpacingAfter = 10;
                reverseTax.MultipliedLeading = _textLeading;
                reverseTax.Add(new Phrase(model.ReverseTaxItems.FirstOrDefault().TaxDescription + " (" + Loc.PositionNumbers.ToLower(), _textFont));
                reverseTax.Add(new Phrase(" " + string.Join(", ", model.ReverseTaxItems.Select(s => s.AnNo)) + ")", _textFont));
                p.Add(reverseTax);
            }

            // A credit note refers to its source document by formatting CancelationLinkAcKey into
            // the localized sentence. In UA it adds a second line with the protection-code label
            // and CanceledInvoiceFiscalNumber.
            if (!string.IsNullOrEmpty(model.CancelationLinkAcKey))
            {
                Paragraph p1 = new Paragraph();
                p1.MultipliedLeading = _textLeading;
                p1.SpacingAfter = 20;
                p1.Add(new Phrase(string.Format(Loc.CreditCreatedBasedOnDocument, model.CancelationLinkAcKey), _textFont));
                p.Add(p1);

                if (!string.IsNullOrEmpty(model.CanceledInvoiceFiscalNumber) && CurrentUser.Localization == Localization.Code.UA)
                {
                    p1 = new Paragraph();
                    p1.MultipliedLeading = _textLeading;
                    p1.SpacingAfter = 10;
                    p1.Add(new Phrase(Loc.ProtectionCodeShort + ": ", _textFont));
                    p1.Add(new Phrase(model.CanceledInvoiceFiscalNumber, _textFont));
                    p.Add(p1);
                }
            }

            // The wholesale reference line, followed by model.Reference, is printed for every
            // localization except UA.
            if (CurrentUser.Localization != Localization.Code.UA)
            {
                Paragraph p2 = new Paragraph();
                p2.SpacingBefore = 10;
                p2.MultipliedLeading = _textLeading;
                p2.Add(new Phrase(Loc.WholesalePdfReference + " ", _textFont));
                p2.Add(new Phrase(model.Reference, _textFont));
                p.Add(p2);
            }
            PdfPCell cell = new PdfPCell { Border = 0 };
            cell.AddElement(p);
            table.AddCell(cell);

            PdfPCell qrCodeCell = new PdfPCell { Border = 0 };
            // The QR cell is added whether or not it holds an image, so the two-column row is
            // always complete.
            if (displayQrCode && !string.IsNullOrEmpty(model.QRCode))
            {
                qrCodeCell.AddElement(GetQRImage(model.QRCode));
            }
            table.AddCell(qrCodeCell);

            return table;
        }

        private static IElement GenerateSignature()
        {
            PdfPTable table = new PdfPTable(new float[] { 4, 2 })
            {
                WidthPercentage = 100,
                SpacingBefore = 30
            };

            Paragraph recieved = new Paragraph(1);
            recieved.Add(new Paragraph(new Chunk(Loc.InvoiceRecieved, _textFont)));
            recieved.Add(new Paragraph(new Chunk("_______________________________", _textFont)) { SpacingBefore = 15 });
            PdfPCell recievedCell = new PdfPCell() { Border = 0 };
            recievedCell.AddElement(recieved);
            table.AddCell(recievedCell);

            Paragraph issued = new Paragraph(1);
            issued.Add(new Paragraph(new Chunk(Loc.InvoiceIssued, _textFont)));
            issued.Add(new Paragraph(new Chunk("_______________________________", _textFont)) { SpacingBefore = 15 });
            PdfPCell issuedCell = new PdfPCell() { Border = 0 };
            issuedCell.AddElement(issued);
            table.AddCell(issuedCell);

            return table;
        }

        /// <summary>
        /// Shared table header cell: bold text, grey background, thin top and bottom rules, middle
        /// vertical alignment and a minimum height of 16 points.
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
                VerticalAlignment = Element.ALIGN_MIDDLE,
                MinimumHeight = 16,
            };
        }

        /// <summary>
        /// Shared body cell: no borders except a 0.2 bottom rule when borderBottom is true, used
        /// for the last row of a table. The text is added as an element, so the paragraph's own
        /// Alignment is set to match the cell's alignment for it to take effect.
        /// </summary>
        private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = 0, bool borderBottom = false)
        {
            var cell = new PdfPCell
            {
                Border = 0,
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                PaddingTop = 1,
                PaddingBottom = 3,
            };
            cell.BorderWidthBottom = borderBottom
                ? 0.2f
                :0;
            cell.AddElement(new Paragraph(text, _textFont)
            {
                MultipliedLeading = _textLeadingSmall,
                Alignment = horizontalAlignment
            });
            return cell;
        }

        /// <summary>
        /// Invoice table header cell, which is the shared header cell plus a 0.2 right-hand rule
        /// that separates columns when borderRight is true.
        /// </summary>
        private static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = 0, bool borderRight = true)
        {
            var cell = GenerateHeaderCell(text, horizontalAlignment);
            cell.BorderWidthRight = borderRight
                ? 0.2f
                : 0;

            return cell;
        }

        /// <summary>
        /// Invoice body cell, which ends with top padding 3 and top vertical alignment. This way
        /// single-line values line up with the first line of a multi-line title cell in the same
        /// row.
        /// </summary>
        private static PdfPCell GenerateInvoiceBodyCell(string text, int horizontalAlignment = 0, bool borderBottom = false)
        {
            var cell = GenerateBodyCell(text, horizontalAlignment, borderBottom);
            cell.PaddingTop = 5;
            cell.PaddingTop = 3;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            return cell;
        }

        /// <summary>
        /// Totals cell, always in bold. border adds 0.2 top and bottom rules and raises vertical
        /// padding from 3 to 6. backgroundShade fills the cell with LIGHT_SHADE and adds 5 points
        /// of left padding so the label clears the shaded edge.
        /// </summary>
        private static PdfPCell GenerateTotalsTableCell(string text, int horizontalAlignment = 0, bool border = false, bool backgroundShade = false)
        {
            var cell = new PdfPCell(new Paragraph(text, _textFontBold))
            {
                Border = 0,
                BorderWidthBottom = border
                  ? 0.2f
                  : 0,
                BorderWidthTop = border
                  ? 0.2f
                  : 0,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = horizontalAlignment,
                PaddingTop = border ? 6 : 3,
                PaddingBottom = border ? 6 : 3,
            };
            if (backgroundShade)
            {
                cell.BackgroundColor = LIGHT_SHADE;
                cell.PaddingLeft = 5;
            }
            return cell;
        }

        /// <summary>
        /// An empty logo yields a blank 16x16 bitmap converted to image bytes. Otherwise the Base64
        /// string is decoded, and Convert.FromBase64String throws a FormatException on invalid
        /// input.
        /// </summary>
        static Image GetLogoImage(string base64)
        {
            if (string.IsNullOrEmpty(base64))
            {
                return Image.GetInstance((byte[])new System.Drawing.ImageConverter().ConvertTo(new System.Drawing.Bitmap(16, 16), typeof(byte[])));
            }

            var image = Image.GetInstance(Convert.FromBase64String(base64));
            image.SetDpi(300, 300);
            var maxWidth = 300;
            var maxHeight = 120;

            // ScaleToFit keeps the aspect ratio. A 200x100 image is under both limits, so it fits
            // 185x85 and scales by 0.85 to 170x85. A 600x200 image fits 285x105 and scales by
            // 0.475 to 285x95.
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

        /// <summary>
        /// Renders the text as a 100x100 QR bitmap with no quiet-zone margin and no human-readable
        /// text, converts it to PNG bytes, and loads those bytes as an iText image.
        /// </summary>
        private static iTextSharp.text.Image GetQRImage(string qrCode)
        {
            BarcodeWriter barcodeWriter = new ZXing.BarcodeWriter();
            barcodeWriter.Options = new QrCodeEncodingOptions { Width = 100, Height = 100, Margin = 0, PureBarcode = true };            
            barcodeWriter.Format = BarcodeFormat.QR_CODE;

            var qrCodeImage = iTextSharp.text.Image.GetInstance(ImageHelper.ToBytes(new System.Drawing.Bitmap(barcodeWriter.Write(qrCode)), System.Drawing.Imaging.ImageFormat.Png));
            // Fits the image into a 30 mm square, about 85 points, and right-aligns it so it sits
            // at the outer edge of its cell.
            qrCodeImage.ScaleToFit(iTextSharp.text.Utilities.MillimetersToPoints(30), iTextSharp.text.Utilities.MillimetersToPoints(30));
            qrCodeImage.Alignment = Element.ALIGN_RIGHT;
            return qrCodeImage;
        }
    }
}
