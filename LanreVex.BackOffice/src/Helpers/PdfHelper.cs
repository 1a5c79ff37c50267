/*
 * Helpers for building PDF documents with iTextSharp. They cover labelled paragraphs,
 * code-to-label lookups for evaluation methods and fiscal groups, plain text from RTF notes, and a
 * preview watermark. GetByteFromStream stamps the preview text through AddWatermark, which opens
 * the PDF with a PdfReader, draws on top of every page with a PdfStamper and returns the new
 * bytes.
 */
using System.IO;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers.Security;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Helpers
{
    public static class PdfHelper
    {
        public static Paragraph GetParagraph(string fieldName, string fieldValue, float textLeading, Font nameFont, Font valueFont)
        {
            // Name and value share one paragraph in different fonts, separated by a single space;
            // the leading is a multiple of the font size.
            var columnTextParagraph = new Paragraph();
            columnTextParagraph.MultipliedLeading = textLeading;
            columnTextParagraph.Add(new Phrase(fieldName + " ", nameFont));
            columnTextParagraph.Add(new Phrase(fieldValue, valueFont));

            return columnTextParagraph;
        }

        public static string GetNotePlainText(string note)
        {
            var noteText = string.Empty;

            try
            {
                // A WinForms RichTextBox parses the RTF, and its Text gives the content without
                // formatting. If setting Rtf throws, the note is returned as given.
                using (var rtb = new RichTextBox())
                {
                    rtb.Rtf = note;
                    noteText = rtb.Text;
                }
            }
            catch
            {
                noteText = note;
            }

            return noteText;
        }

        public static string GetEvaluationMethod(string em)
        {
            switch (em)
            {
                case "0":
                    return Localizer.Loc.NoEvaluation;
                case "N":
                    return Localizer.Loc.AveragePurchasePrice;
                case "P":
                    return Localizer.Loc.PermanentPrice;
                case "L":
                    // LIFO and FIFO are returned as literals, not localized; unknown codes give an
                    // empty string.
                    return "LIFO";
                case "F":
                    return "FIFO";
                default:
                    return "";
            }
        }

        public static string GetFiscalGroupLoc(string fg, bool isHr = false)
        {

            switch (fg)
            {
                case "G":
                    // isHr changes only the "G" label. "O" uses Loc.Other, not the PaymentOther
                    // label that PaymentTypeDisplayHelper uses.
                    return isHr ? Localizer.Loc.HrFiscalGroupCash : Localizer.Loc.PaymentCash;
                case "K":
                    return Localizer.Loc.PaymentCerditCard;
                case "C":
                    return Localizer.Loc.PaymentCheck;
                case "T":
                    return Localizer.Loc.PaymentTransaction;
                case "O":
                    return Localizer.Loc.Other;
                default:
                    return "";
            }

        }

        public static byte[] GetByteFromStream(this byte[] pdf, string fileName, bool preview)
        {
            if (pdf == null)
                return null;

            // Without preview, the same array is returned untouched.
            if (preview)
            {
                string watermark = Localizer.Loc.Preview;
                pdf = AddWatermark(pdf, watermark);
            }
            return pdf;
        }

        public static byte[] AddWatermark(byte[] bytes, string text)
        {
            BaseFont baseFont = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, BaseFont.EMBEDDED);
            using (var ms = new MemoryStream())
            {
                using (var reader = new PdfReader(bytes))
                {
                    using (var stamper = new PdfStamper(reader, ms))
                    {
                        int numberOfPages = reader.NumberOfPages;
                        // iText numbers pages from 1, so the loop runs from 1 to NumberOfPages
                        // inclusive.
                        for (int i = 1; i <= numberOfPages; i++)
                        {
                            AddWaterMark(stamper.GetOverContent(i), text, baseFont, 80, 35, new BaseColor(0, 0, 0), reader.GetPageSizeWithRotation(i));
                        }
                        // The stamper must be closed before the stream is read, since closing
                        // writes the finished PDF into it.
                        stamper.Close();
                    }
                }
                return ms.ToArray();
            }
        }

        static void AddWaterMark(PdfContentByte dc, string text, BaseFont font, float fontSize, float angle, BaseColor color, Rectangle realPageSize, Rectangle rect = null)
        {
            PdfGState gState = new PdfGState();
            gState.FillOpacity = 0.5f;
            gState.StrokeOpacity = 0.3f;
            dc.SaveState();
            dc.SetGState(gState);
            dc.SetColorFill(color);
            // The caller passes the page size with rotation applied, which keeps the text centred
            // on rotated pages too.
            Rectangle pageSize = rect == null ? realPageSize : rect;
            var x = (pageSize.Right + pageSize.Left) / 2;
            var y = (pageSize.Bottom + pageSize.Top) / 2;
            dc.BeginText();
            // Font size scales with the right edge; a page whose right edge is at 595 points gets
            // about 79.3.
            dc.SetFontAndSize(font, pageSize.Right / 7.5f);
            // The text is drawn at the page centre, rotated by angle degrees, at half fill
            // opacity. SaveState and RestoreState keep these settings from affecting later drawing
            // on the page.
            dc.ShowTextAligned(Element.ALIGN_CENTER, text, x, y, angle);
            dc.EndText();
            dc.RestoreState();
        }
    }
}
