/*
 * Builds a fixed-layout PDF packaging report with iTextSharp and returns it as a byte array.
 * Generate loads the fonts into static fields, opens a document on a memory stream and calls the
 * section builders in page order: header, title, company details, a blank packaging-quantity
 * table, a handling table filled from the model's domestic amounts, and a signature footer. The
 * section builders only append elements to the open document. They rely on the private table
 * extension methods at the bottom to add whole rows of uniformly styled cells. Most value cells
 * are left blank, and only the dates, company identifiers and domestic quantities come from the
 * model.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using System;
using System.Globalization;
using System.IO;

namespace LanreVex.BackOffice.PdfReports
{
    /// <summary>
    /// Static and stateless apart from the font fields, which Generate reassigns on every call
    /// before any section is built.
    /// </summary>
    public static class PackagingReport
    {
        /// <summary>
        /// Body-text fonts at 7.7 pt, with a 6.5 pt small variant; the bold one is used for field
        /// labels and table headers.
        /// </summary>
        private static iTextSharp.text.Font _textFont;
        private static iTextSharp.text.Font _textFontBold;
        private static iTextSharp.text.Font _textFontSmall;

        /// <summary>
        /// Heading fonts: 12 pt for section headings and the regulation line, 16 pt bold for the
        /// report title.
        /// </summary>
        private static iTextSharp.text.Font _mediumFont;
        private static iTextSharp.text.Font _mediumFontBold;
        private static iTextSharp.text.Font _largeFont;
        private static iTextSharp.text.Font _largeFontBold;

        private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);
        private static float _textLeading = 1.3f;
        private static float _textLeadingSmall = 1f;

        /// <summary>
        /// Returns the finished PDF bytes, or null when no model is given, so callers must handle a
        /// null result instead of an exception.
        /// </summary>
        public static byte[] Generate(PackagingReportModel packagingReportModel, string serverPath)
        {
            if (packagingReportModel == null)
                return null;

            // The whole PDF is built in memory; nothing is written to disk.
            using (var outputStream = new MemoryStream())
            {
                var document = new Document();
                // iText takes the margins as left, right, top, bottom, so the bottom margin of 100
                // leaves twice the space of the other sides.
                document.SetMargins(50, 50, 50, 100);
                // The writer must be attached before the document is opened, or the added content
                // has no output.
                var writer = PdfWriter.GetInstance(document, outputStream);
                // load fonts
                _textFont = FontHelper.GetUnicodeFont(7.7f, iTextSharp.text.Font.NORMAL, false, false);
                // Fonts are loaded on every call, before the document is opened and before any
                // section builder reads them.
                _textFontSmall = FontHelper.GetUnicodeFont(6.5f, iTextSharp.text.Font.NORMAL, false, false);
                _textFontBold = FontHelper.GetUnicodeFont(7.7f, iTextSharp.text.Font.BOLD, false, false);
                _mediumFont = FontHelper.GetUnicodeFont(12f, iTextSharp.text.Font.NORMAL, false, false);
                _mediumFontBold = FontHelper.GetUnicodeFont(12f, iTextSharp.text.Font.BOLD, false, false);
                _largeFont = FontHelper.GetUnicodeFont(16f, iTextSharp.text.Font.NORMAL, false, false);
                _largeFontBold = FontHelper.GetUnicodeFont(16f, iTextSharp.text.Font.BOLD, false, false);
                // Keeps the memory stream open when the document and writer close, so its bytes
                // can still be read afterwards.
                writer.CloseStream = false;
                document.Open();

                // The order of these calls is the order of the sections on the page, and each one
                // appends directly to the open document.
                CreateHeader(document, _textFont, _textFontBold);
                CreateTitle(document, _largeFontBold, _mediumFont);
                CreateBasicInformation(document, _textFont, _textFontBold, _mediumFontBold, packagingReportModel);
                CreatePackagingInformation(document, _textFont, _textFontBold, _mediumFontBold);
                CreatePackagingHandlingInformation(document, _textFont, _textFontBold, _mediumFontBold, packagingReportModel);
                CreateFooter(document, _mediumFont);
                                
                // Closing the document flushes the remaining content into the stream, so the bytes
                // must be taken after this call and not before.
                document.Close();
                var bytes = outputStream.ToArray();
                outputStream.Position = 0;
                outputStream.Dispose();
                writer.Close();
                return bytes;
            }
        }

        /// <summary>
        /// Writes the issuing-authority header: three left-aligned name lines, then a borderless
        /// two-column table with the postal line on the left and the contact lines on the right.
        /// </summary>
        private static void CreateHeader(Document document, iTextSharp.text.Font textFont, iTextSharp.text.Font textFontBold)
        {
            var paragraph = new Paragraph("REPUBLIKA SLOVENIJA", textFont)
            {
                Alignment = Element.ALIGN_LEFT,
                SpacingBefore = 10,
                SpacingAfter = 0
            };
            document.Add(paragraph);
            paragraph = new Paragraph("MINISTRSTVO ZA OKOLJE", textFontBold)
            {
                Alignment = Element.ALIGN_LEFT,
                SpacingBefore = 0,
                SpacingAfter = 0
            };
            document.Add(paragraph);
            paragraph = new Paragraph("AGENCIJA REPUBLIKE SLOVENIJE ZA OKOLJE", textFont)
            {
                Alignment = Element.ALIGN_LEFT,
                SpacingBefore = 5,
                SpacingAfter = 0
            };
            document.Add(paragraph);

            // At 90 percent width with 2:1 relative widths, the left column takes two thirds of
            // the table and the contact column one third.
            PdfPTable tableHeader = new PdfPTable(2)
            {
                SpacingBefore = 15,
                WidthPercentage = 90,
                HorizontalAlignment = Element.ALIGN_LEFT
            };
            var widths = new float[] { 2f, 1f };
            tableHeader.SetWidths(widths);

            tableHeader.AddCell(new PdfPCell
            {
                Phrase = new Phrase("Vojkova 1b, 1000 Ljubljana", textFont),
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            });
            // The contact lines are joined into one paragraph with embedded newlines, so they
            // stack inside a single cell rather than needing extra rows.
            paragraph = new Paragraph("T: 01 478 40 00\n", textFont);
            paragraph.Add(new Chunk("F: 01 478 40 52\n", textFont));
            paragraph.Add(new Chunk("E: gp.arso @gov.si\n", textFont));
            paragraph.Add(new Chunk("www.arso.gov.si\n", textFont));

            tableHeader.AddCell(new PdfPCell
            {
                Phrase = paragraph,
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            });

            document.Add(tableHeader);
        }

        /// <summary>
        /// Adds the centred report title in the large bold font, followed by the regulation
        /// reference line in the medium font.
        /// </summary>
        private static void CreateTitle(Document document, iTextSharp.text.Font titleBoldFont, iTextSharp.text.Font textFont)
        {
            var paragraph = new Paragraph("POROČILO KONČNEGA UPORABNIKA iz 34. člena", titleBoldFont)
            {
                Alignment = Element.ALIGN_CENTER,
                SpacingBefore = 22,
                SpacingAfter = 0
            };
            document.Add(paragraph);
            paragraph = new Paragraph("po 48. členu Uredbe o ravnanju z embalažo in odpadno embalažo (Uradni list RS, št. 84/06, 106/06, 110/07,67/11, 68/11 – popr., 18/14, 57/15, 103/15 in 2/16 – popr.)", textFont)
            {
                Alignment = Element.ALIGN_CENTER,
                SpacingBefore = 0,
                SpacingAfter = 0
            };
            document.Add(paragraph);
        }

        /// <summary>
        /// Writes the reporting period, the creation date and section 1, a two-column label/value
        /// table of company details. Only the name, address, registration number and tax number
        /// come from the model; the other rows are blank for filling in by hand.
        /// </summary>
        private static void CreateBasicInformation(Document document, iTextSharp.text.Font textFont, iTextSharp.text.Font textFontBold, iTextSharp.text.Font mediumFontBold, PackagingReportModel packagingReportModel)
        {
            // Both period dates use day.month.four-digit-year with dots as separators, the same
            // pattern used for the creation date below.
            var paragraph = new Paragraph("Poročilo podano od " + packagingReportModel.DateFrom.ToString("dd.MM.yyyy") + " do " + packagingReportModel.DateTo.ToString("dd.MM.yyyy"), textFontBold)
            {
                Alignment = Element.ALIGN_LEFT,
                SpacingBefore = 30,
                SpacingAfter = 0
            };
            document.Add(paragraph);
            // The creation date is taken from the server's current local time when the report is
            // generated, not from the model.
            paragraph = new Paragraph("Datum izdelave poročila " + DateTime.Now.ToString("dd.MM.yyyy"), textFontBold)
            {
                Alignment = Element.ALIGN_LEFT,
                SpacingBefore = 10,
                SpacingAfter = 0
            };
            document.Add(paragraph);
            paragraph = new Paragraph("1. OSNOVNI PODATKI O ZAVEZANCU:", mediumFontBold)
            {
                Alignment = Element.ALIGN_LEFT,
                SpacingBefore = 20,
                SpacingAfter = 0
            };
            document.Add(paragraph);

            // Two columns at 1:3, so labels take a quarter of the width and values three quarters;
            // each CellCouple call fills exactly one row.
            PdfPTable tableInformation = new PdfPTable(2)
            {
                SpacingBefore = 10,
                WidthPercentage = 100,
                HorizontalAlignment = Element.ALIGN_CENTER
            };

            var widthsInformation = new float[] { 1f, 3f };
            tableInformation.SetWidths(widthsInformation);

            paragraph = new Paragraph("Naziv:\n", textFontBold);
            paragraph.Add(new Paragraph("(ime firme iz sodnega registra oz.vpisnika s.p.pri DURS):", textFont));
            // The address is split on commas: "part A, part B" gives "part A" for the street row
            // and " part B", with its leading space, for the postal row. Without a comma the whole
            // string goes in the street row and the postal row is blank; anything after a second
            // comma is not shown.
            var addressArray = packagingReportModel.CompanyInfoData.CompanyAddress.Split(',');
            // The company name is prefixed with a newline so it lines up with the second line of
            // the two-line label, the explanatory text under "Naziv:".
            tableInformation.CellCouple(textFont, paragraph, "\n" + packagingReportModel.CompanyInfoData.CompanyName);
            tableInformation.CellCouple(textFont, new Paragraph("Sedež:", textFontBold), "");
            tableInformation.CellCouple(textFont, new Paragraph("     ulica in hišna številka:", textFont), addressArray[0]);
            tableInformation.CellCouple(textFont, new Paragraph("     poštna številka in pošta:", textFont), addressArray.Length > 1 ? addressArray[1] : "");
            tableInformation.CellCouple(textFont, new Paragraph("     telefon:", textFont), "");
            tableInformation.CellCouple(textFont, new Paragraph("     faks:", textFont), "");
            tableInformation.CellCouple(textFont, new Paragraph("     e-naslov:", textFont), "");
            tableInformation.CellCouple(textFont, new Paragraph("Matična številka:", textFontBold), packagingReportModel.CompanyInfoData.CompanyMB);
            tableInformation.CellCouple(textFont, new Paragraph("Davčna številka:", textFontBold), packagingReportModel.CompanyInfoData.CompanyTaxNumber);
            tableInformation.CellCouple(textFont, new Paragraph("Šifra glavne dejavnosti:", textFontBold), "");
            tableInformation.CellCouple(textFont, new Paragraph("Direktor:", textFontBold), "");
            tableInformation.CellCouple(textFont, new Paragraph("Kontaktna oseba:", textFontBold), "");
            tableInformation.CellCouple(textFont, new Paragraph("     telefon:", textFont), "");
            tableInformation.CellCouple(textFont, new Paragraph("     faks:", textFont), "");
            tableInformation.CellCouple(textFont, new Paragraph("     e-naslov:", textFont), "");

            document.Add(tableInformation);
        }

        /// <summary>
        /// Builds section 2, a four-column table with two header rows and one row per material plus
        /// a total. Every quantity cell is left blank.
        /// </summary>
        private static void CreatePackagingInformation(Document document, iTextSharp.text.Font textFont, iTextSharp.text.Font textFontBold, iTextSharp.text.Font mediumFontBold)
        {
            // No SetWidths call is made, so the four columns share the width equally.
            PdfPTable tablePackagingInformation = new PdfPTable(4)
            {
                SpacingBefore = 10,
                WidthPercentage = 100,
                HorizontalAlignment = Element.ALIGN_CENTER
            };

            // HEADER
            tablePackagingInformation.PackagingRow(textFontBold, new Paragraph("Vrsta embalažnega materiala:", textFontBold), "Skupni sistem ravnanja z odpadno embalažo", "Individualni sistem ravnanja z odpadno embalažo", "SKUPAJ", Element.ALIGN_CENTER);
            // The second header row numbers the columns and shows that the total column is the sum
            // of columns 1 and 2.
            tablePackagingInformation.PackagingRow(textFontBold, new Paragraph("", textFontBold), "1", "2", "1+2", Element.ALIGN_CENTER);

            // Material rows use the default left alignment because no align value is passed.
            tablePackagingInformation.PackagingRow(textFont, new Paragraph("Papir in karton:", textFont), "", "", "");
            tablePackagingInformation.PackagingRow(textFont, new Paragraph("Plastika:", textFont), "", "", "");
            tablePackagingInformation.PackagingRow(textFont, new Paragraph("Les:", textFont), "", "", "");
            tablePackagingInformation.PackagingRow(textFont, new Paragraph("Kovine:", textFont), "", "", "");
            tablePackagingInformation.PackagingRow(textFont, new Paragraph("Steklo:", textFont), "", "", "");
            tablePackagingInformation.PackagingRow(textFont, new Paragraph("Drugo:", textFont), "", "", "");
            tablePackagingInformation.PackagingRow(textFont, new Paragraph("SKUPAJ:", textFont), "", "", "");

            // Section heading placed in the same wrapper paragraph as its table, below, so the two
            // are laid out as one block.
            var mergedPackagingInformationParagraph = new Paragraph("2. SKUPNA LETNA KOLIČINA PRIDOBLJENE ALI UVOŽENE EMBALAŽE (količine v tonah), vključena v:", mediumFontBold)
            {
                Alignment = Element.ALIGN_LEFT,
                SpacingBefore = 10,
                SpacingAfter = 0,
                KeepTogether = true
            };
            // Nesting the heading and the table in one paragraph lets KeepTogether apply to both,
            // asking iText to move them to a new page together rather than split them.
            var mergedPackagingInformation = new Paragraph
                {
                    mergedPackagingInformationParagraph,
                    tablePackagingInformation
                };
            mergedPackagingInformation.KeepTogether = true;
            document.Add(mergedPackagingInformation);
        }

        /// <summary>
        /// Builds section 3, an eight-column handling table: a material label, four quantity
        /// columns and three method columns. Only the first quantity column is filled, from the
        /// model's domestic amounts, with a total row computed here.
        /// </summary>
        private static void CreatePackagingHandlingInformation(Document document, iTextSharp.text.Font textFont, iTextSharp.text.Font textFontBold, iTextSharp.text.Font mediumFontBold, PackagingReportModel packagingReportModel)
        {
            // Eight columns must match the eight cells added by each PackagingHandlingRow call, or
            // the rows shift out of the grid.
            PdfPTable tablePackagingHandlingInformation = new PdfPTable(8)
            {
                SpacingBefore = 10,
                WidthPercentage = 100,
                HorizontalAlignment = Element.ALIGN_CENTER
            };
            // The relative widths add up to 10.4, so the label column gets about 13.5 percent,
            // each quantity column about 7.7 percent and each method column about 17.3 percent.
            var packagingHandlingInformationWidths = new float[] { 1.4f, 0.8f, 0.8f, 0.8f, 0.8f, 1.8f, 1.8f, 1.8f };
            tablePackagingHandlingInformation.SetWidths(packagingHandlingInformationWidths);

            // A new NumberFormatInfo carries invariant settings, with a dot for decimals and a
            // comma for thousands groups. With three decimals, "N" turns 1234.5 into "1,234.500"
            // whatever the server culture is.
            var numberFormatInfo = new NumberFormatInfo();
            numberFormatInfo.NumberDecimalDigits = 3;
            // HEADER
            tablePackagingHandlingInformation.PackagingHandlingRow(textFontBold, new Paragraph("", textFontBold), "Zbrana odp. emb.", "Recikli-ranje", "Organ. recikli-ranje", "Energ. predel-ava", "Odstranjevanje", "Iznos / Izvoz na predelavo", "Odp. embalaža od nevarnega blaga", Element.ALIGN_CENTER);
            // Second header row: alignment is given and the quantity flag is set, so each of the
            // last three columns becomes a nested "Količina" cell beside its method-code label.
            tablePackagingHandlingInformation.PackagingHandlingRow(textFont, new Paragraph("Vrsta embalažnega materiala:", textFontBold), "Količina", "Količina", "Količina", "Količina", "Način (D koda)", "Način (R koda)", "Način (R/D koda)", Element.ALIGN_CENTER, true);

            // Data rows pass a null alignment with the quantity flag set, so the last three
            // columns get empty split inner tables that keep the header's vertical divider running
            // down the table.
            tablePackagingHandlingInformation.PackagingHandlingRow(textFont, new Paragraph("Papir in karton:", textFont), packagingReportModel.PackagingData.PaperDomestic.ToString("N", numberFormatInfo), "", "", "", "", "", "", null, true);
            tablePackagingHandlingInformation.PackagingHandlingRow(textFont, new Paragraph("Plastika:", textFont), packagingReportModel.PackagingData.PlasticDomestic.ToString("N", numberFormatInfo), "", "", "", "", "", "",  null, true);
            tablePackagingHandlingInformation.PackagingHandlingRow(textFont, new Paragraph("Les:", textFont), packagingReportModel.PackagingData.WoodDomestic.ToString("N", numberFormatInfo), "", "", "", "", "", "",  null, true);
            tablePackagingHandlingInformation.PackagingHandlingRow(textFont, new Paragraph("Kovine:", textFont), packagingReportModel.PackagingData.MetalDomestic.ToString("N", numberFormatInfo), "", "", "", "", "", "",  null, true);
            tablePackagingHandlingInformation.PackagingHandlingRow(textFont, new Paragraph("Steklo:", textFont), packagingReportModel.PackagingData.GlassDomestic.ToString("N", numberFormatInfo), "", "", "", "", "", "",  null, true);
            tablePackagingHandlingInformation.PackagingHandlingRow(textFont, new Paragraph("Drugo:", textFont), packagingReportModel.PackagingData.OtherDomestic.ToString("N", numberFormatInfo), "", "", "", "", "", "", null, true);
            // The total is the sum of the six domestic amounts before formatting, so rounding
            // happens only once. For example, 1.2 paper and 0.5 plastic with zero elsewhere give
            // "1.700".
            tablePackagingHandlingInformation.PackagingHandlingRow(textFont, new Paragraph("SKUPAJ:", textFont), (packagingReportModel.PackagingData.PaperDomestic + packagingReportModel.PackagingData.WoodDomestic + packagingReportModel.PackagingData.PlasticDomestic + packagingReportModel.PackagingData.GlassDomestic + packagingReportModel.PackagingData.OtherDomestic + packagingReportModel.PackagingData.MetalDomestic).ToString("N", numberFormatInfo), "", "", "", "", "", "",null , true);
            // This heading carries KeepTogether, but the wrapper paragraph below does not set it.
            var mergedPackagingHandlingInformationParagraph = new Paragraph("3. RAVNANJE Z ODPADNO EMBALAŽO, ZBRANO V OKVIRU INDIVIDUALNEGA SISTEMA (količine v tonah):", mediumFontBold)
            {
                Alignment = Element.ALIGN_LEFT,
                SpacingBefore = 20,
                SpacingAfter = 0,
                KeepTogether = true
            };

            // The heading and table are wrapped in one paragraph and added together, after the
            // table has been fully filled.
            var mergedPackagingHandlingInformation = new Paragraph
                {
                    mergedPackagingHandlingInformationParagraph,
                    tablePackagingHandlingInformation
                };
            document.Add(mergedPackagingHandlingInformation);
        }

        /// <summary>
        /// Adds a borderless two-column row with the labels for who prepared the statement and for
        /// the legal representative's signature.
        /// </summary>
        private static void CreateFooter(Document document, iTextSharp.text.Font textFont)
        {
            // Both columns have equal width; each label is left-aligned inside its half of the
            // page.
            PdfPTable tableFooter = new PdfPTable(2)
            {
                SpacingBefore = 30,
                WidthPercentage = 100,
                HorizontalAlignment = Element.ALIGN_CENTER
            };

            tableFooter.AddCell(new PdfPCell
            {
                Phrase = new Phrase("Izjavo pripravil/a:", textFont),
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            });

            tableFooter.AddCell(new PdfPCell
            {
                Phrase = new Phrase("Podpis zakonitega zastopnika:", textFont),
                HorizontalAlignment = Element.ALIGN_LEFT,
                Border = 0
            });

            document.Add(tableFooter);
        }

    #region Custom table cell extensions

        /// <summary>
        /// Adds one label cell and one value cell with a 24-point minimum height and 6-point
        /// padding. In a two-column table each call therefore makes exactly one row; the value text
        /// is set in the given font.
        /// </summary>
        private static void CellCouple(this PdfPTable table, iTextSharp.text.Font font, Paragraph title, string data)
        {
            table.AddCell(new PdfPCell
            {
                Phrase = title,
                HorizontalAlignment = Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6
            });
            table.AddCell(new PdfPCell
            {
                Phrase = new Phrase(data, font),
                HorizontalAlignment = Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6
            });
        }

        /// <summary>
        /// Adds a label and a value side by side inside a nested two-column table. The label cell
        /// keeps only its right border, which draws the vertical divider, and the value cell has no
        /// borders, so the outer cell's border frames the pair.
        /// </summary>
        private static void TableCellTable(this PdfPTable table, iTextSharp.text.Font font, Paragraph title, string data)
        {
            table.AddCell(new PdfPCell
            {
                Phrase = title,
                HorizontalAlignment = Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6,
                BorderWidthBottom = 0,
                BorderWidthLeft = 0,
                BorderWidthTop = 0
            });
            table.AddCell(new PdfPCell
            {
                Phrase = new Phrase(data, font),
                HorizontalAlignment = Element.ALIGN_LEFT,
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
        /// Adds four cells, a label and three values, which is exactly one row of the four-column
        /// packaging table.
        /// </summary>
        private static void PackagingRow(this PdfPTable table, iTextSharp.text.Font font, Paragraph title, string column1, string column2, string column3, int? align = null)
        {
            // The label cell is always left-aligned; only the three value cells follow the align
            // argument.
            table.AddCell(new PdfPCell
            {
                Phrase = title,
                HorizontalAlignment = Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6
            });
            table.AddCell(new PdfPCell
            {
                Phrase = new Phrase(column1, font),
                HorizontalAlignment = align ?? Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6
            });
            table.AddCell(new PdfPCell
            {
                Phrase = new Phrase(column2, font),
                HorizontalAlignment = align ?? Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6
            });
            table.AddCell(new PdfPCell
            {
                Phrase = new Phrase(column3, font),
                HorizontalAlignment = align ?? Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6
            });
        }

        /// <summary>
        /// Adds eight cells, one full row of the handling table: a label, four quantity cells and
        /// three method cells. The quantity flag and whether align is null decide how the last
        /// three are drawn: as nested "Količina" tables, as empty nested tables, or as plain cells.
        /// </summary>
        private static void PackagingHandlingRow(this PdfPTable table, iTextSharp.text.Font font, Paragraph title, string column1, string column2, string column3, string column4, string column5, string column6, string column7, int? align = null, bool isQuantityColumn = false)
        {
            table.AddCell(new PdfPCell
            {
                Phrase = title,
                HorizontalAlignment = Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6
            });
            // The four quantity cells are plain cells in every branch and follow the align
            // argument, falling back to left alignment.
            table.AddCell(new PdfPCell
            {
                Phrase = new Phrase(column1, font),
                HorizontalAlignment = align ?? Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6
            });
            table.AddCell(new PdfPCell
            {
                Phrase = new Phrase(column2, font),
                HorizontalAlignment = align ?? Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6
            });
            table.AddCell(new PdfPCell
            {
                Phrase = new Phrase(column3, font),
                HorizontalAlignment = align ?? Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6
            });
            table.AddCell(new PdfPCell
            {
                Phrase = new Phrase(column4, font),
                HorizontalAlignment = align ?? Element.ALIGN_LEFT,
                VerticalAlignment = Element.ALIGN_CENTER,
                MinimumHeight = 24,
                Padding = 6
            });

            // add inner table for quantity columns but only if header is being made, else add empty inner tables
            if (isQuantityColumn && align != null)
            {
                // Header case, with the flag set and alignment given: each nested table pairs a
                // "Količina" label with the method-code header text passed as column5 to column7.
                var tableInner = new PdfPTable(2);
                tableInner.TableCellTable(font, new Paragraph("Količina", font), column5);
                table.AddCell(tableInner);

                tableInner = new PdfPTable(2);
                tableInner.TableCellTable(font, new Paragraph("Količina", font), column6);
                table.AddCell(tableInner);

                tableInner = new PdfPTable(2);
                tableInner.TableCellTable(font, new Paragraph("Količina", font), column7);
                table.AddCell(tableInner);
            }
            else if (isQuantityColumn && align == null)
            {
                // Data-row case, with the flag set and no alignment: the nested tables are empty
                // and only draw the divider, so any column5 to column7 values passed in are not
                // shown.
                var tableInner = new PdfPTable(2);
                tableInner.TableCellTable(font, new Paragraph(""), "");
                table.AddCell(tableInner);

                tableInner = new PdfPTable(2);
                tableInner.TableCellTable(font, new Paragraph(""), "");
                table.AddCell(tableInner);

                tableInner = new PdfPTable(2);
                tableInner.TableCellTable(font, new Paragraph(""), "");
                table.AddCell(tableInner);
            }
            else
            {
                // Without the quantity flag the last three columns are ordinary cells, as in the
                // first header row, whose method headings span the full cell width.
                table.AddCell(new PdfPCell
                {
                    Phrase = new Phrase(column5, font),
                    HorizontalAlignment = align ?? Element.ALIGN_LEFT,
                    VerticalAlignment = Element.ALIGN_CENTER,
                    MinimumHeight = 24,
                    Padding = 6
                });
                table.AddCell(new PdfPCell
                {
                    Phrase = new Phrase(column6, font),
                    HorizontalAlignment = align ?? Element.ALIGN_LEFT,
                    VerticalAlignment = Element.ALIGN_CENTER,
                    MinimumHeight = 24,
                    Padding = 6
                });
                table.AddCell(new PdfPCell
                {
                    Phrase = new Phrase(column7, font),
                    HorizontalAlignment = align ?? Element.ALIGN_LEFT,
                    VerticalAlignment = Element.ALIGN_CENTER,
                    MinimumHeight = 24,
                    Padding = 6
                });
            }
        }        
        #endregion
    }
}
