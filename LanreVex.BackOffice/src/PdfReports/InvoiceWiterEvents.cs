using iTextSharp.text;
using iTextSharp.text.pdf;
using System;

namespace LanreVex.BackOffice.PdfReports
{
    /// <summary>
    /// Page event handler that only draws a watermark when a page ends. The other callbacks stay
    /// empty because IPdfPageEvent requires every one of them.
    /// </summary>
    internal class InvoiceWiterEvents : IPdfPageEvent
    {
        string _watermarkText;
        bool _isWatermarkLarge;
        /// <summary>
        /// isWatermarkLarge picks one of two fixed layouts: 80 pt text anchored at x=300, or 25 pt
        /// text at x=90. In both layouts y stays at 400 and the angle at 45 degrees.
        /// </summary>
        public InvoiceWiterEvents(string watermarkText = null, bool isWatermarkLarge = true)
        {
            _watermarkText = watermarkText;
            _isWatermarkLarge = isWatermarkLarge;
        }
        public void OnOpenDocument(PdfWriter writer, Document document)
        {

        }
        // метод класса PdfPageEvent
        // срабатывает при закрытии документа
        public void OnCloseDocument(PdfWriter writer, Document document)
        {

        }
        // метод класса PdfPageEvent
        // срабатывает при открытии страницы
        public void OnStartPage(PdfWriter writer, Document document)
        {

        }
        // метод класса PdfPageEvent
        // срабатывает при закрытии страницы
        // добавляем текст в качестве Watermark (подложки)
        public void OnEndPage(PdfWriter writer, Document document)
        {
            // Null or empty text means no watermark, so the page is left unchanged.
            if (string.IsNullOrEmpty(_watermarkText)) { return; }
            // Font creation and drawing errors go to stderr and are swallowed, so a failed
            // watermark never stops the page or the document from being written.
            try
            {
                // создаем объект PdfContentByte
                PdfContentByte pdfContentByte = writer.DirectContentUnder;
                // задаем шрифт вставляемого текста
                BaseFont baseFont = BaseFont.CreateFont("Helvetica", "Cp1252", true);
                // задаем текст как графический
                pdfContentByte.BeginText();
                // задаем цвет графического текста
                pdfContentByte.SetColorFill(BaseColor.LightGray);
                // задаем шрифт и размер шрифта
                pdfContentByte.SetFontAndSize(baseFont, _isWatermarkLarge ? 80 : 25);

                // вставляем текст по центру листа под углом 45 градусов
                pdfContentByte.ShowTextAligned(
                    Element.ALIGN_CENTER, // выравнивание вставляемого текста
                    _watermarkText, // вставляемый текст
                    _isWatermarkLarge ? 300 : 90, 400, // координаты X, Y. центр листа формата А4
                    45 // угол поворота текста
                );
                // закрываем объект текст как графический
                pdfContentByte.EndText();
            }
            catch (Exception ex)
            {
                // Only the message is kept. The page is still emitted without a watermark.
                Console.Error.WriteLine(ex.Message);
            }
        }
        // метод класса PdfPageEvent
        public void OnParagraph(PdfWriter writer, Document document, float paragraphPosition)
        {

        }
        // метод класса PdfPageEvent
        public void OnParagraphEnd(PdfWriter writer, Document document, float paragraphPosition)
        {

        }
        // метод класса PdfPageEvent
        public void OnChapter(PdfWriter writer, Document document, float paragraphPosition, Paragraph title)
        {

        }
        // метод класса PdfPageEvent
        public void OnChapterEnd(PdfWriter writer, Document document, float paragraphPosition)
        {

        }
        // метод класса PdfPageEvent
        public void OnSection(PdfWriter writer, Document document, float paragraphPosition, int depth, Paragraph title)
        {

        }
        // метод класса PdfPageEvent
        public void OnSectionEnd(PdfWriter writer, Document document, float paragraphPosition)
        {

        }
        // метод класса PdfPageEvent
        public void OnGenericTag(PdfWriter writer, Document document, Rectangle rect, string text)
        {

        }
    }
}
