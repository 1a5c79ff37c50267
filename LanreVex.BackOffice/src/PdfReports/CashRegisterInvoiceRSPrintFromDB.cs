/*
 * Turns a receipt's stored plain-text print into a one-page-wide PDF sized for a 58 mm or 80 mm
 * roll printer and returns the PDF bytes. Generate sets text sizes and margins from the paper size
 * and stores that size and the fonts in thread-static fields. It then splits the text into lines
 * and writes them into one borderless table cell, placing the QR image before a marker line and
 * centring a highlighted note. GetQRImage reads the paper size that Generate stored, so it only
 * sizes correctly when called after Generate sets it on the same thread.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using Document = iTextSharp.text.Document;
using Font = iTextSharp.text.Font;
using Image = iTextSharp.text.Image;
using Rectangle = iTextSharp.text.Rectangle;
using PdfWriter = iTextSharp.text.pdf.PdfWriter;

namespace LanreVex.BackOffice.PdfReports
{
    public class CashRegisterInvoiceRSPrintFromDB
    {


        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        private static float _textLeading = 1.3f;
        private static float _textLeadingSmall = 1f;

        /// <summary>
        /// Fonts are per thread and rebuilt on every Generate call before any text is added, so one
        /// thread's sizes never leak into another's PDF.
        /// </summary>
        [ThreadStatic]
        private static Font _textFont;
        [ThreadStatic]
        private static Font _textFontBold;

        [ThreadStatic]
        private static Font _textFontSmall;

        [ThreadStatic]
        private static Font _textMediumFont;
        [ThreadStatic]
        private static Font _textMediumFontBold;

       
        [ThreadStatic]
        private static Font _largeFont;
        [ThreadStatic]
        private static Font _largeFontBold;
        private static string _invoiceType;

        /// <summary>
        /// Per-thread state set by each call and read later by GetQRImage, so concurrent calls with
        /// different paper sizes on different threads do not interfere.
        /// </summary>
        [ThreadStatic]
        private static string _paperSize;
        /// <summary>
        /// Returns null for a null model. A paperSize of "printer_80" selects the 80 mm layout, and
        /// every other value, including null, gets the 58 mm layout.
        /// </summary>
        public static byte[] Generate(InvoiceReportViewModel model,string paperSize)
        {
            if (model == null)
                return null;

            using (var memoryStream = new MemoryStream())
            {
                //paper (page) size
                var paperWidth = 0;
                var sectionTextSize = 0f;
                var normalTextSize = 0f;
                var bigTextSize = 0f;
                var smallTextSize = 0f;
                var margin = 0;


                //printer58_mm
                //printer80_mm

                _paperSize = paperSize;
                switch (paperSize)
                {
                    case "printer_80":
                        paperWidth = 72; //80mm - margin8 (4mm obleft)
                        sectionTextSize = 14f;
                        normalTextSize = 6.8f;
                        bigTextSize = 8.7f;
                        smallTextSize = 6;
                        margin = 18;
                        break;

                    default:
                        paperWidth = 57; //58mm - margin12 (6mm obleft)
                        sectionTextSize = 12f;
                        normalTextSize = 5.4f;
                        bigTextSize = 8.3f;
                        smallTextSize = 5;
                        margin = 13;
                        break;
                }



                // The page is a fixed 230 mm tall. Width becomes points, so 72 mm gives about
                // 204.1 pt and 57 mm gives about 161.6 pt. The margins below are already in
                // points.
                var doc = new Document(new Rectangle(Utilities.MillimetersToPoints(paperWidth), Utilities.MillimetersToPoints(230)));
                doc.SetMargins(margin, margin, 2, 0);

                var writer = PdfWriter.GetInstance(doc, memoryStream);
                var events = new InvoiceWiterEvents(null, false);
                writer.PageEvent = events;


                _textFont = FontHelper.GetUnicodeFont(normalTextSize, Font.NORMAL, false, true);
                _textFontSmall = FontHelper.GetTimesNewRomanFont(smallTextSize, Font.NORMAL, false);
                _textFontBold = FontHelper.GetUnicodeFont(normalTextSize, Font.NORMAL, false, true);

                _textMediumFont = FontHelper.GetUnicodeFont(bigTextSize, Font.NORMAL, false, true);
                _textMediumFontBold = FontHelper.GetUnicodeFont(bigTextSize, Font.NORMAL, false, true);

                _largeFont = FontHelper.GetUnicodeFont(sectionTextSize, Font.NORMAL, false, true);
                _largeFontBold = FontHelper.GetUnicodeFont(sectionTextSize, Font.NORMAL, false, true);



                // This keeps memoryStream open after doc.Close so its bytes can still be read with
                // ToArray.
                writer.CloseStream = false;
                doc.Open();

               

                var table = new PdfPTable(1);
                table.WidthPercentage = 100;


                var cell = new PdfPCell
                {
                    Border = Rectangle.NO_BORDER
                };
                var qrPartIndex = 0;
                var defaultNoteIndex = 0;
                // Splits only on "\r\n", so lines separated by a bare "\n" stay together as one
                // line.
                var invoicePrint = model.InvoiceTextPrint.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                if (!string.IsNullOrEmpty(model.DocTypeNote))
                {
                    cell.AddElement(new Phrase(model.DocTypeNote + "\r\n", _textFontSmall));
                }
                
                for (var i = 0; i < invoicePrint.Length; i++)
                {
                    // The index is overwritten on each match, so the last line containing any of
                    // the four marker texts decides where the QR goes.
                    if (invoicePrint[i].Contains("КРАЈ ФИСКАЛНОГ РАЧУНА") || invoicePrint[i].Contains("ОВО НИЈЕ ФИСКАЛНИ РАЧУН")
                        || invoicePrint[i].Contains("END OF FISCAL INVOICE") || invoicePrint[i].Contains("THIS IS NOT A FISCAL INVOICE"))
                    {
                        qrPartIndex = i;
                    }

                    if (i > 0)
                    {
                        // A line counts as the highlighted note only if its trimmed text starts
                        // with one of the two not-a-fiscal-invoice markers and the line before it
                        // starts with "=".
                        if (invoicePrint[i].Trim().StartsWith("ОВО НИЈЕ ФИСКАЛНИ РАЧУН") ||
                            invoicePrint[i].Trim().StartsWith("THIS IS NOT A FISCAL INVOICE"))
                        {
                            if (invoicePrint[i - 1].StartsWith("=") && invoicePrint[i - 1].StartsWith("="))
                            {
                                defaultNoteIndex = i;
                            }
                        }
                    }
                }

                for (var i = 0; i < invoicePrint.Length; i++)
                {
                    if (i == qrPartIndex)
                    {
                        var qr = GetQRImage(model.QRCodePrint);

                        cell.AddElement(qr);
                    }

                    if (defaultNoteIndex != 0)
                    {
                        if (i == defaultNoteIndex)
                        {
                            // The note line is trimmed, set in the large font and centred in its
                            // own paragraph. Every line except the last gets a trailing "\r\n" to
                            // keep the line breaks.
                            var line = new Phrase(invoicePrint[i].Trim() + (i == invoicePrint.Length - 1 ? string.Empty : "\r\n"), _largeFontBold);

                            var paragraph = new Paragraph();
                            paragraph.SpacingAfter = 0f;
                            paragraph.Alignment = Element.ALIGN_CENTER;
                            paragraph.Add(line);
                            cell.AddElement(paragraph);
                        }
                        else
                        {
                            var line = new Phrase(invoicePrint[i] + (i == invoicePrint.Length - 1 ? string.Empty : "\r\n"), _textFont);
                            cell.AddElement(line);
                        }
                    }
                    else
                    {
                        var line = new Phrase(invoicePrint[i] + (i == invoicePrint.Length - 1 ? string.Empty : "\r\n"), _textFont);
                        cell.AddElement(line);
                    }
                }





                // The default note is appended after all receipt lines in the small font.
                if (!string.IsNullOrEmpty(model.DefaultNote))
                {
                    cell.AddElement(new Phrase(model.DefaultNote + "\r\n", _textFontSmall));
                }
                table.AddCell(cell);

                doc.Add(table);

                doc.Close();

                // The bytes are read after doc.Close, which has finished writing the PDF into the
                // stream.
                var fileContents = memoryStream.ToArray();
                memoryStream.Position = 0;
                memoryStream.Dispose();
                writer.Close();

                return fileContents;
            }
        }

        private static Image GetQRImage(byte[] qrByte)
        {
            if (qrByte is null)
            {
                // Without QR data, a blank 16×16 bitmap is converted to image bytes and returned
                // unscaled and uncentred, so the layout still gets an element at the QR position.
                return Image.GetInstance((byte[])new ImageConverter().ConvertTo(new Bitmap(16, 16), typeof(byte[])));
            }
            var qr = Image.GetInstance(qrByte);
            qr.Alignment = Image.ALIGN_CENTER;
            qr.SpacingBefore = 4f;
            // ScaleToFit keeps the aspect ratio inside a 50 mm square on 80 mm paper, about 141.7
            // pt, and a 42 mm square otherwise.
            qr.ScaleToFit(Utilities.MillimetersToPoints(_paperSize == "printer_80" ? 50 : 42), Utilities.MillimetersToPoints(_paperSize == "printer_80" ? 50 : 42));
            return qr;
        }
    }
}
