/*
 * Builds a short packaging-quantity declaration as a PDF in memory with iTextSharp and returns its
 * bytes. Generate sets the shared static fonts, binds a Document to a MemoryStream and opens it.
 * It then appends, in order, the title, the company data table, a fixed section 2 paragraph, the
 * packaging quantity table and the signature footer, before closing the document and returning the
 * buffer. Section builders receive their fonts as arguments, but PackagingRow reads the static
 * bold font directly, so the fonts must be set before any section is built. Small PdfPTable
 * extension methods add label/value pairs or four-cell rows with shared padding and alignment.
 */
using LanreVex.BackOffice.Helpers.Print;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LanreVex.BackOffice.PdfReports
{
    /// <summary>
    /// All members are static, and Generate overwrites every font field on each call, so the fields
    /// hold the fonts of the most recent call.
    /// </summary>
    public static class PackagingReportShort
    {
        private static iTextSharp.text.Font _textFont;
        /// <summary>
        /// Set in Generate and read directly by PackagingRow for its total column rather than
        /// passed as a parameter, so PackagingRow depends on Generate having assigned it first.
        /// </summary>
        private static iTextSharp.text.Font _textFontBold;
        private static iTextSharp.text.Font _textFontSmall;
        private static iTextSharp.text.Font _mediumFont;
        private static iTextSharp.text.Font _mediumFontBold;
        private static iTextSharp.text.Font _largeFont;
        private static iTextSharp.text.Font _largeFontBold;
        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        private static float _textLeading = 1.3f;
        private static float _textLeadingSmall = 1.0f;


        /// <summary>
        /// The whole PDF is built in a MemoryStream and returned as a byte array; a null model
        /// returns null without creating a document.
        /// </summary>
        public static byte[] Generate(LanreVex.BackOffice.Models.PackagingReportModel packagingReportModel, string serverPath)
        {
            // Guards the whole build, because every section reads from the model.
            if (packagingReportModel != null)
            {
                // step 1: creation of a document-object
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // The parameterless Document uses iTextSharp's default A4 page; margins are
                    // left, right, top and bottom in points, leaving a taller 100-point band at
                    // the bottom.
                    Document document = new Document();
                    document.SetMargins(70, 70, 70, 100f);

                    // step 2:
                    // we create a writer that listens to the document
                    PdfWriter writer = PdfWriter.GetInstance(document, memoryStream);

                    // step 2.1:
                    _textFont = FontHelper.GetUnicodeFont(9, 0);
                    // Each regular/bold pair shares its first argument and differs only in the
                    // second, 0 for the regular and 1 for the bold variant.
                    _textFontSmall = FontHelper.GetUnicodeFont(8, 0);
                    _textFontBold = FontHelper.GetUnicodeFont(9, 1);
                    _mediumFont = FontHelper.GetUnicodeFont(11, 0);
                    _mediumFontBold = FontHelper.GetUnicodeFont(11, 1);
                    _largeFont = FontHelper.GetUnicodeFont(14, 0);
                    _largeFontBold = FontHelper.GetUnicodeFont(14, 1);

                    // Keeps memoryStream open when the document is closed, so its bytes can still
                    // be read after document.Close() flushes the PDF into it.
                    writer.CloseStream = false;

                    // step 3:
                    // we open the document
                    document.Open();

                    // step 4: fill the document
                    CreateTitle(document, _largeFontBold, _mediumFont);

                    // Sections are added in reading order and flow down the pages; reordering
                    // these calls reorders the printed sections.
                    CreateBasicInformation(document, _textFont, _textFontBold, _mediumFontBold, packagingReportModel);

                    CreatePackagingInformation(document, _textFont, _textFontBold, _mediumFontBold);

                    CreatePackagingHandlingInformation(document, _textFont, _textFontBold, _mediumFontBold, packagingReportModel);
                    
                    CreateFooter(document, _textFont, packagingReportModel);


                    // step 5: we close the document
                    document.Close();

                    // ToArray copies the whole buffer regardless of Position, so resetting the
                    // position afterwards does not change the returned bytes.
                    var output = memoryStream.ToArray();
                    memoryStream.Position = 0;
                    memoryStream.Dispose();

                    writer.Close();

                    return output;
                }
            }

            // Reached only when packagingReportModel is null; callers must handle a null result
            // rather than an empty PDF.
            return null;
        }
        
        private static void CreateTitle(Document document, iTextSharp.text.Font titleBoldFont, iTextSharp.text.Font textFont)
        {
            // Centred heading with 22 points above it and none below, so the period table that
            // follows sets the gap itself.
            Paragraph title = new Paragraph("IZJAVA ZAVEZANCA O CELOTNI KOLIČINI EMBALAŽE, DANE NA TRG V SLOVENIJI", titleBoldFont)
                        {
                            Alignment = Element.ALIGN_CENTER,
                            SpacingBefore = 22,
                            SpacingAfter = 0,
                        };
            document.Add(title);
        }
        
        private static void CreateBasicInformation(Document document, iTextSharp.text.Font textFont, iTextSharp.text.Font textFontBold, iTextSharp.text.Font mediumFontBold,
            Models.PackagingReportModel packagingReportModel)
        {
            //title 
            PdfPTable tablePeriod = new PdfPTable(2);
            // Two columns in a 6:4 ratio across half the text width; HorizontalAlignment 0 pins
            // the narrow table to the left margin.
            float[] periodTableWdts = new float[] { 6, 4 };
            tablePeriod.SetWidths(periodTableWdts);
            tablePeriod.SpacingBefore = 20;
            tablePeriod.WidthPercentage = 50;
            tablePeriod.HorizontalAlignment = 0;

            // Each TableDateCellTable call fills one label/value row plus a spacer row. Only
            // DateFrom's year is printed, so the declared year is the start year of the model's
            // period.
            tablePeriod.TableDateCellTable(textFontBold, "Izjava podana za leto:", packagingReportModel.DateFrom.Year.ToString());
            // The creation date is the server's current local date, printed as two-digit day,
            // two-digit month and four-digit year separated by dots.
            tablePeriod.TableDateCellTable(textFontBold, "Datum izdelave izjave:", DateTime.Now.ToString("dd.MM.yyyy"));

            document.Add(tablePeriod);
            
            Paragraph basicInformationTitle = new Paragraph("1. OSNOVNI PODATKI O ZAVEZANCU:", mediumFontBold)
            {
                Alignment = Element.ALIGN_LEFT,
                SpacingBefore = 20,
                SpacingAfter = 0
            };
            document.Add(basicInformationTitle);
            
            PdfPTable table = new PdfPTable(2);
            table.SpacingBefore = 10;
            table.WidthPercentage = 100;
            table.HorizontalAlignment = Element.ALIGN_CENTER;//bolje je CENTER, nego lijevo
            // The label column takes 3/8 and the value column 5/8 of the full text width.
            float[] widths = new float[] { 3, 5 };
            table.SetWidths(widths);

            // The bold label and its smaller explanatory line share one cell; the newline before
            // the company name pushes the value down one line in its cell.
            Paragraph title1 = new Paragraph("Naziv:\n", textFontBold);
            title1.Add(new Paragraph("(ime firme iz sodnega registra oz.vpisnika s.p.pri DURS):", textFont));
            table.CellCouple(textFont,
                title1, "\n" + packagingReportModel.CompanyInfoData.CompanyName);

            // Each CellCouple call adds exactly one full two-cell row, so the labels and values
            // stay paired down the table.
            table.CellCouple(textFont, new Paragraph("Sedež:", textFontBold), packagingReportModel.CompanyInfoData?.CompanyHeadquarters);
            // Labels indented with leading spaces are sub-fields of the nearest bold label above
            // them, such as the street, postcode and contact details under the headquarters label.
            table.CellCouple(textFont, new Paragraph("     ulica in hišna številka:", textFont), packagingReportModel.CompanyInfoData?.CompanyAddress);
            table.CellCouple(textFont, new Paragraph("     poštna številka in pošta:", textFont), packagingReportModel.CompanyInfoData?.CompanyTownZipCode);
            table.CellCouple(textFont, new Paragraph("     telefon:", textFont), packagingReportModel.CompanyInfoData?.CompanyPhoneNumber);
            table.CellCouple(textFont, new Paragraph("     faks:", textFont), packagingReportModel.CompanyInfoData?.CompanyFaxNumber);
            table.CellCouple(textFont, new Paragraph("     e-naslov:", textFont), packagingReportModel.CompanyInfoData?.CompanyEmail);
            table.CellCouple(textFont, new Paragraph("Matična številka:", textFontBold), packagingReportModel.CompanyInfoData?.CompanyMB);
            table.CellCouple(textFont, new Paragraph("Davčna številka:", textFontBold), packagingReportModel.CompanyInfoData?.CompanyTaxNumber);
            table.CellCouple(textFont, new Paragraph("Šifra glavne dejavnosti:", textFontBold), packagingReportModel.CompanyInfoData?.CompanyMainActivityCode);
            table.CellCouple(textFont, new Paragraph("Direktor:", textFontBold), packagingReportModel.CompanyInfoData?.CompanyDirector);
            table.CellCouple(textFont, new Paragraph("Kontaktna oseba:", textFontBold), packagingReportModel.CompanyInfoData?.CompanyContactPerson);
            table.CellCouple(textFont, new Paragraph("     telefon:", textFont), packagingReportModel.CompanyInfoData?.CompanyContactPersonPhone);
            table.CellCouple(textFont, new Paragraph("     faks:", textFont), packagingReportModel.CompanyInfoData?.CompanyContactPersonFax);
            table.CellCouple(textFont, new Paragraph("     e-naslov:", textFont), packagingReportModel.CompanyInfoData?.CompanyContactPersonEmail);

            document.Add(table);
        }


        private static void CreatePackagingInformation(Document document, iTextSharp.text.Font textFont, iTextSharp.text.Font textFontBold, iTextSharp.text.Font mediumFontBold)
        {
            // Heading and fixed text sit in one outer paragraph so that KeepTogether moves them
            // onto the same page instead of splitting them.
            Paragraph packaginTitle = new Paragraph();
            packaginTitle.SpacingBefore = 20;
            packaginTitle.Add(new Paragraph("2. ZAVEZANEC ZA IZDELAVO IZJAVE JE:", mediumFontBold));
            packaginTitle.Add(new Paragraph("Mali zavezanec pod 15 ton.", textFont));
            packaginTitle.KeepTogether = true;

            document.Add(packaginTitle);
        }

        private static void CreatePackagingHandlingInformation(Document document, iTextSharp.text.Font textFont, iTextSharp.text.Font textFontBold, iTextSharp.text.Font mediumFontBold, Models.PackagingReportModel packagingReportModel)
        {
            // A fresh NumberFormatInfo starts from invariant defaults (groups of three, '-' sign),
            // so with these separators the "N" format prints 1234.5 as "1.234,50".
            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.NumberDecimalDigits = 2;
            nfi.NumberDecimalSeparator = ",";
            nfi.NumberGroupSeparator = ".";

            //3. SKUPNA LETNA KOLIČINA EMBALAŽE
            //(prodajna, skupinska, transportna), DANE V PROMET V SLOVENIJI
            //(količine v kilogramih)
            PdfPTable packageHandlingTable = new PdfPTable(4);
            packageHandlingTable.SpacingBefore = 10;
            packageHandlingTable.WidthPercentage = 100;
            packageHandlingTable.HorizontalAlignment = Element.ALIGN_CENTER;//bolje je CENTER, nego lijevo
            // Four columns in the ratio 1.5:2:2.5:2 of a total of 8, so the material label takes
            // about 19% of the width and the wider end-user column about 31%.
            float[] widths = new float[] { 1.5f, 2, 2.5f, 2 };
            packageHandlingTable.SetWidths(widths);

            // This label spans two rows, so the next three cells fill columns 2 to 4 of the first
            // header row, and the three numbering cells below fill the same columns of the second
            // row.
            packageHandlingTable.AddCell(CreateTitleCell(new Paragraph("Vrsta embalažnega materiala", textFontBold), 2, Element.ALIGN_LEFT));

            packageHandlingTable.AddCell(CreateTitleCell(new Paragraph("Embalaža, dana na\n trg v Sloveniji", textFont), 1, 1));
            packageHandlingTable.AddCell(CreateTitleCell(new Paragraph("Embalaža končnega\n uporabnika brez\n predhod. dobavitelja \n(34. člen Uredbe)"
                , textFont), 1, 1));
            packageHandlingTable.AddCell(CreateTitleCell(new Paragraph("SKUPAJ", textFontBold), 1, 1));

            // The numbering row uses 4-point padding and an 18-point minimum height, so it is
            // lower than the 24-point text header cells above it.
            packageHandlingTable.AddCell(CreateTitleCell(new Paragraph("1", textFont), 1, 1, 4, 18));
            packageHandlingTable.AddCell(CreateTitleCell(new Paragraph("2", textFont), 1, 1, 4, 18));
            // "1 + 2" labels the last column as the sum of the two columns before it, which each
            // material row computes below.
            packageHandlingTable.AddCell(CreateTitleCell(new Paragraph("1 + 2", textFontBold), 1, 1, 4, 18));

            // totalAmount1 adds the six domestic amounts and totalAmount5 the six end-user
            // amounts, covering the same six materials that get their own rows below.
            var totalAmount1 = packagingReportModel.PackagingData.PaperDomestic + packagingReportModel.PackagingData.WoodDomestic + packagingReportModel.PackagingData.PlasticDomestic + packagingReportModel.PackagingData.GlassDomestic + packagingReportModel.PackagingData.OtherDomestic + packagingReportModel.PackagingData.MetalDomestic;
            var totalAmount5 = packagingReportModel.PackagingData.PaperPackagingEndUser + packagingReportModel.PackagingData.WoodPackagingEndUser + packagingReportModel.PackagingData.PlasticPackagingEndUser + packagingReportModel.PackagingData.GlassPackagingEndUser + packagingReportModel.PackagingData.OtherPackagingEndUser + packagingReportModel.PackagingData.MetalPackagingEndUser;

            // Each material row passes 0 for a left-aligned label and 2 for right-aligned amounts.
            // For example, PaperDomestic 1500 and PaperPackagingEndUser 250.5 print "1.500,00",
            // "250,50" and "1.750,50".
            packageHandlingTable.PackagingRow(textFont, new Paragraph("Papir in karton", textFont),
                packagingReportModel.PackagingData.PaperDomestic.ToString("N", nfi),
                packagingReportModel.PackagingData.PaperPackagingEndUser.ToString("N", nfi),
                (packagingReportModel.PackagingData.PaperDomestic + packagingReportModel.PackagingData.PaperPackagingEndUser).ToString("N", nfi), 0, 2);

            //4-3b-3c-4b-4c - steklo
            packageHandlingTable.PackagingRow(textFont, new Paragraph("Steklo", textFont),
                packagingReportModel.PackagingData.GlassDomestic.ToString("N", nfi),
                packagingReportModel.PackagingData.GlassPackagingEndUser.ToString("N", nfi),
                (packagingReportModel.PackagingData.GlassDomestic + packagingReportModel.PackagingData.GlassPackagingEndUser).ToString("N", nfi), 0, 2);

            //5-3d-3e-5b-5c - kovine
            packageHandlingTable.PackagingRow(textFont, new Paragraph("Kovine", textFont),
                packagingReportModel.PackagingData.MetalDomestic.ToString("N", nfi),
                packagingReportModel.PackagingData.MetalPackagingEndUser.ToString("N", nfi),
                (packagingReportModel.PackagingData.MetalDomestic + packagingReportModel.PackagingData.MetalPackagingEndUser).ToString("N", nfi), 0, 2);

            //6-3f-3g-6b-6c - plastika
            packageHandlingTable.PackagingRow(textFont, new Paragraph("Plastika", textFont),
                packagingReportModel.PackagingData.PlasticDomestic.ToString("N", nfi),
                packagingReportModel.PackagingData.PlasticPackagingEndUser.ToString("N", nfi),
                (packagingReportModel.PackagingData.PlasticDomestic + packagingReportModel.PackagingData.PlasticPackagingEndUser).ToString("N", nfi), 0, 2);

            //7-3h-3i-7b-7c - les
            packageHandlingTable.PackagingRow(textFont, new Paragraph("Les", textFont),
                packagingReportModel.PackagingData.WoodDomestic.ToString("N", nfi),
                packagingReportModel.PackagingData.WoodPackagingEndUser.ToString("N", nfi),
                (packagingReportModel.PackagingData.WoodDomestic + packagingReportModel.PackagingData.WoodPackagingEndUser).ToString("N", nfi), 0, 2);

            //8-3j-3k-8b-8c - drugo
            packageHandlingTable.PackagingRow(textFont, new Paragraph("Drugo",textFont),
                packagingReportModel.PackagingData.OtherDomestic.ToString("N", nfi),
                packagingReportModel.PackagingData.OtherPackagingEndUser.ToString("N", nfi),
                (packagingReportModel.PackagingData.OtherDomestic + packagingReportModel.PackagingData.OtherPackagingEndUser).ToString("N", nfi), 0, 2);

            // Because each material appears once in each total, the grand total in the last cell
            // equals the sum of the six row totals above it.
            packageHandlingTable.PackagingRow(textFont, new Paragraph("SKUPAJ", textFont), totalAmount1.ToString("N", nfi),
                totalAmount5.ToString("N", nfi),
                (totalAmount1 + totalAmount5).ToString("N", nfi), 0, 2);


            // Heading and table are nested in one paragraph with KeepTogether, so the section
            // heading is not left alone at the bottom of a page.
            Paragraph phrase3 = new Paragraph();
            phrase3.Add(new Paragraph("3. SKUPNA LETNA KOLIČINA EMBALAŽE (prodajna, skupinska, transportna), DANE V PROMET V SLOVENIJI (količine v kilogramih):", mediumFontBold));
            phrase3.Add(packageHandlingTable);
            phrase3.SpacingBefore = 20;
            phrase3.KeepTogether = true;
            phrase3.Alignment = Element.ALIGN_LEFT;

            document.Add(phrase3);
        }


        private static void CreateFooter(Document document, iTextSharp.text.Font textFont, Models.PackagingReportModel model)
        {
            // Three equal columns across the full width for the three signature labels.
            PdfPTable table = new PdfPTable(new float[] { 1, 1, 1 }); //3 columns.
            table.SpacingBefore = 30;
            table.WidthPercentage = 100;
            table.HorizontalAlignment = Element.ALIGN_CENTER;

            // HorizontalAlignment 0 aligns left and 2 aligns right, so the third label sits
            // against the right margin; Border 0 removes all cell lines.
            table.AddCell(new PdfPCell() { Phrase = new Phrase("Izjavo pripravil-a:", textFont), HorizontalAlignment = 0, Border = 0 });
            table.AddCell(new PdfPCell() { Phrase = new Phrase("Žig podjetja:", textFont), HorizontalAlignment = 0, Border = 0 });
            table.AddCell(new PdfPCell() { Phrase = new Phrase("Podpis zakonitega zastopnika:", textFont), HorizontalAlignment = 2, Border = 0 });


            // The clerk's name goes under the first label with extra top padding. The two empty
            // cells complete the row, because iTextSharp does not render an incomplete final row.
            table.AddCell(new PdfPCell() { Phrase = new Phrase(model.CompanyInfoData.Clerk, textFont), HorizontalAlignment = 0, Border = 0, PaddingTop = 10 });
            table.AddCell(new PdfPCell() { Border = 0});
            table.AddCell(new PdfPCell() { Border = 0 });


            document.Add(table);
        }

        /// <summary>
        /// Adds one label cell and one value cell, both left-aligned with a 24-point minimum height
        /// and 6-point padding. In a two-column table each call therefore fills exactly one row.
        /// </summary>
        private static void CellCouple(this PdfPTable table, iTextSharp.text.Font font, Paragraph title, string data)
        {
            table.AddCell(new PdfPCell()
            {
                Phrase = title,
                HorizontalAlignment = 0,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6
            });

            table.AddCell(new PdfPCell()
            {
                Phrase = new Phrase(data, font),
                HorizontalAlignment = 0,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6
            });
        }

        /// <summary>
        /// Same pairing as CellCouple, but the label cell keeps only its right border and the value
        /// cell has none, so a single vertical line separates the two.
        /// </summary>
        private static void TableCellTable(this PdfPTable table, iTextSharp.text.Font font, Paragraph title, string data)
        {
            table.AddCell(new PdfPCell()
            {
                Phrase = title,
                HorizontalAlignment = 0,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6,
                BorderWidthBottom = 0,
                BorderWidthLeft = 0,
                BorderWidthTop = 0
            });

            table.AddCell(new PdfPCell()
            {
                Phrase = new Phrase(data, font),
                HorizontalAlignment = 0,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6,
                BorderWidthBottom = 0,
                BorderWidthLeft = 0,
                BorderWidthTop = 0,
                BorderWidthRight = 0
            });
        }

        /// <summary>
        /// Adds three cells to a two-column table: a borderless label, a bordered value centred in
        /// its box, and a borderless 10-point spacer spanning both columns. Each call therefore
        /// completes two rows.
        /// </summary>
        private static void TableDateCellTable(this PdfPTable table, iTextSharp.text.Font font, string title, string data)
        {
            table.AddCell(new PdfPCell()
            {
                Phrase =new Phrase(title, font),
                HorizontalAlignment = 0,
                Border = 0
            });

            table.AddCell(new PdfPCell()
            {
                Phrase =new Phrase(data, font),
                HorizontalAlignment = Element.ALIGN_CENTER,
            });

            // The fixed height caps the spacer at 10 points even though its newline phrase would
            // otherwise size the cell to a full text line.
            table.AddCell(new PdfPCell()
            {
                Phrase = new Phrase("\n"),
                FixedHeight = 10,
                Colspan = 2,
                Border = 0
            });
        }

        /// <summary>
        /// Adds exactly four cells, one full row of the four-column packaging table. A null
        /// alignTitle falls back to left and a null alignText falls back to centred; all cells
        /// align to the bottom.
        /// </summary>
        private static void PackagingRow(this PdfPTable table, iTextSharp.text.Font font, Paragraph title, string column1, string column2, string column3, int? alignTitle = null, int? alignText = null)
        {
            table.AddCell(new PdfPCell()
            {
                Phrase = title,
                HorizontalAlignment = alignTitle ?? 0,
                VerticalAlignment = Element.ALIGN_BOTTOM,
                Padding = 4,
                PaddingLeft = 6,
                PaddingRight = 6,
            });

            table.AddCell(new PdfPCell()
            {
                Phrase = new Phrase(column1, font),
                HorizontalAlignment = alignText ?? Element.ALIGN_CENTER,
                VerticalAlignment = Element.ALIGN_BOTTOM,
                Padding = 4,
                PaddingLeft = 6,
                PaddingRight = 6,
            });
  
            table.AddCell(new PdfPCell()
            {
                Phrase = new Phrase(column2, font),
                HorizontalAlignment = alignText ?? Element.ALIGN_CENTER,
                VerticalAlignment = Element.ALIGN_BOTTOM,
                Padding = 4,
                PaddingLeft = 6,
                PaddingRight = 6
            });
            
            // The total column ignores the font parameter and uses the static bold font, so every
            // row's sum is printed bold.
            table.AddCell(new PdfPCell()
            {
                Phrase = new Phrase(column3, _textFontBold),
                HorizontalAlignment = alignText ?? Element.ALIGN_CENTER,
                VerticalAlignment = Element.ALIGN_BOTTOM,
                Padding = 4,
                PaddingLeft = 6,
                PaddingRight = 6 
            });
        }

        /// <summary>
        /// Adds eight cells: a label and seven values. The last three take one of three layouts
        /// depending on isQuantityColumn and whether align is given.
        /// </summary>
        private static void PackagingHandlingRow(this PdfPTable table, iTextSharp.text.Font font, Paragraph title, string column1, string column2, string column3, string column4, string column5, string column6, string column7, int? align = null, bool isQuantityColumn = false)
        {
            table.AddCell(new PdfPCell()
            {
                Phrase = title,
                HorizontalAlignment = 0,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6
            });

            table.AddCell(new PdfPCell()
            {
                Phrase = new Phrase(column1, font),
                HorizontalAlignment = align ?? 0,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6
            });

            table.AddCell(new PdfPCell()
            {
                Phrase = new Phrase(column2, font),
                HorizontalAlignment = align ?? 0,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6
            });

            table.AddCell(new PdfPCell()
            {
                Phrase = new Phrase(column3, font),
                HorizontalAlignment = align ?? 0,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6
            });

            table.AddCell(new PdfPCell()
            {
                Phrase = new Phrase(column4, font),
                HorizontalAlignment = align ?? 0,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6
            });

            // With isQuantityColumn and an alignment, each of the last three cells holds a nested
            // two-column table that pairs a quantity label with its value.
            if (isQuantityColumn && align.HasValue)
            {
                PdfPTable innerTable = new PdfPTable(2);
                innerTable.TableCellTable(font, new Paragraph("Količina", font), column5);
                table.AddCell(innerTable);

                innerTable = new PdfPTable(2);
                innerTable.TableCellTable(font, new Paragraph("Količina", font), column6);
                table.AddCell(innerTable);

                innerTable = new PdfPTable(2);
                innerTable.TableCellTable(font, new Paragraph("Količina", font), column7);
                table.AddCell(innerTable);
            }
            else if (isQuantityColumn && !align.HasValue)
            {
                // With isQuantityColumn but no alignment, the nested tables are built with empty
                // label and value, so these rows keep the nested borders but show no text.
                PdfPTable innerTable = new PdfPTable(2);
                innerTable.TableCellTable(font, new Paragraph(""), "");
                table.AddCell(innerTable);

                innerTable = new PdfPTable(2);
                innerTable.TableCellTable(font, new Paragraph(""), "");
                table.AddCell(innerTable);

                innerTable = new PdfPTable(2);
                innerTable.TableCellTable(font, new Paragraph(""), "");
                table.AddCell(innerTable);
            }
            else
            {
                // Without isQuantityColumn the last three values are plain cells; a null align
                // falls back to left alignment.
                table.AddCell(new PdfPCell()
                {
                    Phrase = new Phrase(column5, font),
                    HorizontalAlignment = align ?? 0,
                    VerticalAlignment = Element.ALIGN_CENTER,
                    MinimumHeight = 24,
                    Padding = 6
                });

                table.AddCell(new PdfPCell()
                {
                    Phrase = new Phrase(column6, font),
                    HorizontalAlignment = align ?? 0,
                    VerticalAlignment = Element.ALIGN_CENTER,
                    MinimumHeight = 24,
                    Padding = 6
                });

                table.AddCell(new PdfPCell()
                {
                    Phrase = new Phrase(column7, font),
                    HorizontalAlignment = align ?? 0,
                    VerticalAlignment = Element.ALIGN_CENTER,
                    MinimumHeight = 24,
                    Padding = 6
                });
            }
        }

        /// <summary>
        /// Header cells align to the bottom with 6-point side padding regardless of the padding
        /// argument, which sets only the top and bottom. A rowSpan of 0 is treated as 1.
        /// </summary>
        private static PdfPCell CreateTitleCell(Paragraph paragraph, int rowSpan, int alignment, float padding = 6, float minHeight = 24)
        {
            return new PdfPCell()
            {
                Phrase = paragraph,
                HorizontalAlignment = alignment,
                VerticalAlignment = Element.ALIGN_BOTTOM,
                MinimumHeight = minHeight,
                Padding = padding,
                PaddingLeft = 6,
                PaddingRight = 6,
                Rowspan = rowSpan != 0 ? rowSpan : 1
            };
        }
    }
}
