/*
 * Reads product rows from the first visible worksheet of an .xlsx file into ExcelImportProductData
 * objects, one per non-blank row after the header. Each row's cells are keyed by column through
 * GetColumnIndex and read as text through GetCellValue. The four price columns go through
 * ParseDoubleLikeBackOffice, and columns A to Q map in fixed order to the imported fields. A
 * failure returns null, while a workbook with no usable worksheet returns an empty list.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Linq;
namespace LanreVex.WebApi.Helpers
{
    internal static class ExcelProductsHelper
    {
        /// <summary>
        /// Returns null when the workbook has no sheet list or anything throws, for example on a
        /// missing or unreadable file. Returns an empty list when no visible worksheet or sheet
        /// data is found.
        /// </summary>
        public static IEnumerable<ExcelImportProductData> GetImportProductsDataFromExcelFile(string fullExcelFileName)
        {
            var products = new List<ExcelImportProductData>();

            try
            {
                // Opened read-only, and the using declaration keeps the package open for the whole
                // row loop, since every cell read goes back to workbookPart.
                using var spreadsheetDocument = SpreadsheetDocument.Open(fullExcelFileName, false);
                WorkbookPart workbookPart = spreadsheetDocument.WorkbookPart;

                if (workbookPart?.Workbook?.Sheets == null) return null;

                WorksheetPart worksheetPart = null;
                // Takes the first sheet in workbook order that is neither named "hidden" in any
                // letter case nor marked Hidden, and whose relationship resolves to a
                // WorksheetPart, so chart sheets are passed over.
                foreach (Sheet sheet2 in workbookPart.Workbook.Sheets.OfType<Sheet>())
                {
                    string sheetName = sheet2.Name?.Value ?? string.Empty;
                    if (string.Equals(sheetName, "hidden", StringComparison.OrdinalIgnoreCase))
                        continue;

                    if (sheet2.State != null && sheet2.State.Value == SheetStateValues.Hidden)
                        continue;

                    OpenXmlPart part = workbookPart.GetPartById(sheet2.Id);
                    if (part is WorksheetPart wp)
                    {
                        worksheetPart = wp;
                        break;
                    }
                }

                if (worksheetPart == null) return products;
                SheetData sheetData = worksheetPart.Worksheet.Elements<SheetData>().FirstOrDefault();
                if (sheetData == null) return products;

                // Becomes each product's Id, counting imported rows from 1 rather than sheet row
                // numbers.
                int rowIndex = 1;
                bool hitDataRows = false;
                // Skip(1) drops the first stored row as the header. Only rows stored in SheetData
                // are visited, so rows that are absent from the file never count as blank.
                foreach (Row row in sheetData.Elements<Row>().Skip(1))
                {
                    // Cells without a reference are dropped, and if two cells resolve to the same
                    // column the first one wins; for example "B5" is stored under key 1.
                    Dictionary<int, Cell> cellsByColIndex = row.Elements<Cell>()
                        .Where(static c => c.CellReference != null)
                        .GroupBy(c => GetColumnIndex(c.CellReference!.Value!))
                        .ToDictionary(g => g.Key, g => g.First());

                    string Get(int col)
                    {
                        Cell cell = cellsByColIndex.TryGetValue(col, out Cell existing) ? existing : null;
                        return GetCellValue(workbookPart, cell);
                    }

                    bool hasAnyData = false;
                    foreach (Cell anyCell in cellsByColIndex.Values)
                    {
                        string cellVal = GetCellValue(workbookPart, anyCell);
                        if (!string.IsNullOrWhiteSpace(cellVal))
                        {
                            hasAnyData = true;
                            break;
                        }
                    }

                    // Blank rows before any data are skipped, but the first blank row after data
                    // ends the import. With data in rows 4 to 6, row 7 blank and row 8 filled,
                    // only rows 4 to 6 are imported.
                    if (!hasAnyData)
                    {
                        if (hitDataRows) break;
                        continue;
                    }
                    else
                    {
                        hitDataRows = true;
                    }

                    string acIdent = Get(0);
                    string acName = Get(1);
                    string supplier = Get(2);
                    string acCode = Get(3);
                    string acUm = Get(4);
                    string setOfItem = Get(5);
                    string vatCode = Get(6);
                    // Price columns H to K and P are parsed rather than stored as text, so blank
                    // or unparseable values become 0 instead of failing the row.
                    double retailPrice = ParseDoubleLikeBackOffice(Get(7));
                    double wholesalePrice = ParseDoubleLikeBackOffice(Get(8));
                    double wholesale2Price = ParseDoubleLikeBackOffice(Get(9));
                    double stockPrice = ParseDoubleLikeBackOffice(Get(10));
                    string currency = Get(11);
                    string classif = Get(12);
                    string classif2 = Get(13);
                    string custTariff = Get(14);
                    double purchasePrice = ParseDoubleLikeBackOffice(Get(15));
                    string vatReceive = Get(16);

                    products.Add(new ExcelImportProductData
                    {
                        Id = rowIndex++,
                        AcIdent = acIdent ?? string.Empty,
                        AcName = acName ?? string.Empty,
                        AcSupplier = supplier ?? string.Empty,
                        AcCode = acCode ?? string.Empty,
                        AcUm = acUm ?? string.Empty,
                        AcSetOfItem = setOfItem ?? string.Empty,
                        AcVatcode = vatCode ?? string.Empty,
                        AnRtprice = retailPrice,
                        AnWsprice = wholesalePrice,
                        AnWsprice2 = wholesale2Price,
                        AnPrStPrice = stockPrice,
                        AcCurrency = currency ?? string.Empty,
                        AcClassif = classif ?? string.Empty,
                        AcClassif2 = classif2 ?? string.Empty,
                        AcCustTariff = custTariff ?? string.Empty,
                        AnPriceSupp = purchasePrice,
                        AcVatcodeReceive = vatReceive ?? string.Empty
                    });
                }
            }
            catch
            {
                return null;
            }

            return products;
        }

        /// <summary>
        /// Accepts either ',' or '.' as decimal separator. The first two attempts exclude thousands
        /// separators, so a ',' is not silently taken as grouping. The last attempt replaces every
        /// ',' with '.' and parses with invariant rules. With an invariant current culture, "12,5"
        /// fails both first tries and gives 12.5 on the third. Blank and unparseable text both
        /// return 0.
        /// </summary>
        private static double ParseDoubleLikeBackOffice(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return 0d;

            // We should try current culture first.
            if (double.TryParse(value, System.Globalization.NumberStyles.Any & ~System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.CurrentCulture, out double result))
                return result;

            // If current culture fails (e.g. uses ',' but we got '.'), try invariant culture which uses '.'
            if (double.TryParse(value, System.Globalization.NumberStyles.Any & ~System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out result))
                return result;

            // Fallback: replace ',' with '.'
            var replacedValue = value.Replace(',', '.');
            if (double.TryParse(replacedValue, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result))
                return result;

            return 0d;
        }

        /// <summary>
        /// Reads the letter prefix of a cell reference as a base-26 number, ignoring case and
        /// stopping at the first non-letter, and makes it zero-based: "A1" gives 0, "Q7" gives 16,
        /// and "AA10" gives 1*26+1-1 = 26.
        /// </summary>
        private static int GetColumnIndex(string cellReference)
        {
            int colIndex = 0;
            for (int i = 0; i < cellReference.Length; i++)
            {
                char c = cellReference[i];
                if (c >= 'A' && c <= 'Z')
                {
                    colIndex = colIndex * 26 + (c - 'A' + 1);
                    continue;
                }

                if (c >= 'a' && c <= 'z')
                {
                    char upper = (char)(c - 'a' + 'A');
                    colIndex = colIndex * 26 + (upper - 'A' + 1);
                    continue;
                }

                break;
            }

            return colIndex - 1;
        }

        /// <summary>
        /// Returns null for an absent cell. Shared-string cells hold an index into the workbook's
        /// string table, and their text is looked up there. When that table is missing or the index
        /// is not an integer, the raw text is returned. Untyped cells and other types return
        /// InnerText as is.
        /// </summary>
        private static string GetCellValue(WorkbookPart workbookPart, Cell cell)
        {
            if (cell == null) return null;
            string value = cell.InnerText;

            if (cell.DataType == null) return value;

            if (cell.DataType.Value == CellValues.SharedString)
            {
                var sstPart = workbookPart.SharedStringTablePart;
                if (sstPart != null && int.TryParse(value, out int idx))
                {
                    return sstPart.SharedStringTable.ChildElements[idx].InnerText;
                }
            }
            else if (cell.DataType.Value == CellValues.InlineString)
            {
                return cell.InlineString?.Text?.Text ?? value;
            }

            return value;
        }
    }

    /// <summary>
    /// Holds one imported product row; the importer sets every string property to a non-null value,
    /// using an empty string for missing cells.
    /// </summary>
    internal class ExcelImportProductData
    {
        public int Id { get; set; }
        public string? AcIdent { get; set; }
        public string? AcName { get; set; }
        public string? AcSupplier { get; set; }
        public string? AcCode { get; set; }
        public string? AcUm { get; set; }
        public string? AcSetOfItem { get; set; }
        public string? AcVatcode { get; set; }
        public double AnRtprice { get; set; }
        public double AnWsprice { get; set; }
        public double AnWsprice2 { get; set; }
        public double AnPrStPrice { get; set; }
        public string? AcCurrency { get; set; }
        public string? AcClassif { get; set; }
        public string? AcClassif2 { get; set; }
        public string? AcCustTariff { get; set; }
        public double AnPriceSupp { get; set; }
        public string? AcVatcodeReceive { get; set; }
    }
}
