/*
 * Reads subject rows from the first visible worksheet of an .xlsx file into ExcelImportSubjectData
 * objects. The flow matches the product import: pick a sheet, key each row's cells by column
 * index, and read text through GetCellValue. It also stops at the first blank row after data.
 * Columns A to X are read in fixed order, trimmed and never null, and the localization code
 * decides which fields columns F and G fill. Exceptions yield null, while a workbook without
 * sheets, a worksheet or sheet data yields an empty list.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using static SELTATIX.Contracts.Enums.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
namespace LanreVex.WebApi.Helpers
{
    internal static class ExcelSubjectsHelper
    {
        /// <summary>
        /// The localization code only decides where columns F and G are stored. Any exception, such
        /// as from a missing or non-xlsx file, returns null instead of a list.
        /// </summary>
        public static IEnumerable<ExcelImportSubjectData> GetImportSubjectsDataFromExcelFile(string fullExcelFileName, Code localization)
        {
            var subjects = new List<ExcelImportSubjectData>();

            try
            {
                using var spreadsheetDocument = SpreadsheetDocument.Open(fullExcelFileName, false);
                WorkbookPart workbookPart = spreadsheetDocument.WorkbookPart;

                // Here a workbook without a sheet list gives an empty list, where the product
                // import returns null.
                if (workbookPart?.Workbook?.Sheets == null) return subjects;

                WorksheetPart worksheetPart = null;
                // Takes the first sheet in workbook order whose state is not Hidden and whose part
                // is a worksheet; the sheet name is not checked.
                foreach (Sheet sheet2 in workbookPart.Workbook.Sheets.OfType<Sheet>())
                {
                    if (sheet2.State != null && sheet2.State.Value == SheetStateValues.Hidden)
                        continue;

                    OpenXmlPart part = workbookPart.GetPartById(sheet2.Id);
                    if (part is WorksheetPart wp)
                    {
                        worksheetPart = wp;
                        break;
                    }
                }

                if (worksheetPart == null) return subjects;
                SheetData sheetData = worksheetPart.Worksheet.Elements<SheetData>().FirstOrDefault();
                if (sheetData == null) return subjects;

                // Parse rows
                int rowIndex = 1; // For unique incremental ID
                // Set by the first row with content. After that, the first blank row stops the
                // loop, while blank rows before any data are only skipped.
                bool hitDataRows = false;
                foreach (Row row in sheetData.Elements<Row>().Skip(1))
                {
                    // Keys each referenced cell by zero-based column, so "AB3" goes under 27. When
                    // two references share a column the first cell is kept, and a reference
                    // without letters lands under -1, which no Get call reads.
                    Dictionary<int, Cell> cellsByColIndex = row
                        .Elements<Cell>()
                        .Where(static c => c.CellReference != null)
                        .GroupBy(c => GetColumnIndex(c.CellReference!.Value!))
                        .ToDictionary(g => g.Key, g => g.First());

                    // A row counts as data if any cell yields non-whitespace text, so a row
                    // holding only spaces is treated as blank and can end the import.
                    bool hasAnyData = cellsByColIndex.Values.Any(cell => !string.IsNullOrWhiteSpace(GetCellValue(workbookPart, cell)));
                    if (!hasAnyData)
                    {
                        if (hitDataRows) break;
                        continue;
                    }
                    else
                    {
                        hitDataRows = true;
                    }

                    // Missing cells become string.Empty and every value is trimmed, so every field
                    // set from this row is non-null.
                    string Get(int colIndex) => GetCellValue(workbookPart, cellsByColIndex.TryGetValue(colIndex, out Cell existing) ? existing : null)?.Trim() ?? string.Empty;

                    string acSubject = Get(0);
                    string acName2 = Get(1);
                    string acName3 = Get(2);
                    string acSkis = Get(3);
                    string acActivityCode = Get(4);

                    string acVatCodePrefix = string.Empty;
                    string acPincodePrefix = string.Empty;
                    string acPin = string.Empty;
                    string acCode = string.Empty;

                    // For Code.BG, columns F and G hold the PIN prefix and PIN; otherwise they
                    // hold the VAT prefix and code, and the unused pair stays empty.
                    if (localization == Code.BG)
                    {
                        acPincodePrefix = Get(5);
                        acPin = Get(6);
                    }
                    else
                    {
                        acVatCodePrefix = Get(5);
                        acCode = Get(6);
                    }

                    // From column H on, the mapping no longer depends on localization: H to X map
                    // in order, ending at index 23.
                    string acRegNo = Get(7);
                    string acIbanprefix = Get(8);
                    string acSwiftcode = Get(9);
                    string acBuyer = Get(10);
                    string acSupplier = Get(11);
                    string acBank = Get(12);
                    string acMunicipality = Get(13);
                    string acWarehouse = Get(14);
                    string acDept = Get(15);
                    string acAddress = Get(16);
                    string acCountry = Get(17);
                    string acPost = Get(18);
                    string acPhone = Get(19);
                    string acFax = Get(20);
                    string acXmldocType = Get(21);
                    string acWayOfSale = Get(22);
                    string acSuppSaleMet = Get(23);

                    subjects.Add(new ExcelImportSubjectData
                    {
                        Id = rowIndex++,
                        AcSubject = acSubject,
                        AcName2 = acName2,
                        AcName3 = acName3,
                        AcSKIS = acSkis,
                        AcActivityCode = acActivityCode,
                        AcVatCodePrefix = acVatCodePrefix,
                        AcPincodePrefix = acPincodePrefix,
                        AcPin = acPin,
                        AcCode = acCode,
                        AcRegNo = acRegNo,
                        AcIbanprefix = acIbanprefix,
                        AcSwiftcode = acSwiftcode,
                        AcBuyer = acBuyer,
                        AcSupplier = acSupplier,
                        AcBank = acBank,
                        AcMunicipality = acMunicipality,
                        AcWarehouse = acWarehouse,
                        AcDept = acDept,
                        AcAddress = acAddress,
                        AcCountry = acCountry,
                        AcPost = acPost,
                        AcPhone = acPhone,
                        AcFax = acFax,
                        AcXmldocType = acXmldocType,
                        AcWayOfSale = acWayOfSale,
                        AcSuppSaleMet = acSuppSaleMet
                    });
                }
            }
            catch
            {
                return null;
            }

            return subjects;
        }

        /// <summary>
        /// Performs the same base-26 conversion as the product import, but returns -1 for a null or
        /// empty reference. Lowercase letters count like uppercase, so "c4" and "C4" both give 2. A
        /// reference that starts with a digit also gives -1.
        /// </summary>
        private static int GetColumnIndex(string cellReference)
        {
            if (string.IsNullOrEmpty(cellReference)) return -1;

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
                    colIndex = colIndex * 26 + (c - 'a' + 1);
                    continue;
                }

                break;
            }

            return colIndex - 1;
        }

        /// <summary>
        /// Returns null for an absent cell. For shared-string cells, returns the text of the
        /// SharedStringItem at the stored index. It falls back to the raw index text when the table
        /// is missing, the text is not an integer, or the index is past the end. Inline strings use
        /// their text element and fall back to InnerText, and other types return InnerText.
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
                    var stringItems = sstPart.SharedStringTable.Elements<SharedStringItem>();
                    var item = stringItems.ElementAtOrDefault(idx);
                    return item != null ? item.InnerText : value;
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
    /// Holds one imported row. Every property is set, using empty strings for missing cells, and
    /// either AcPincodePrefix and AcPin or AcVatCodePrefix and AcCode is filled, depending on
    /// localization.
    /// </summary>
    internal class ExcelImportSubjectData
    {
        public int Id { get; set; }
        public string? AcSubject { get; set; }
        public string? AcName2 { get; set; }
        public string? AcName3 { get; set; }
        public string? AcSKIS { get; set; }
        public string? AcActivityCode { get; set; }
        public string? AcVatCodePrefix { get; set; }
        public string? AcCode { get; set; }
        public string? AcRegNo { get; set; }
        public string? AcIbanprefix { get; set; }
        public string? AcSwiftcode { get; set; }
        public string? AcBuyer { get; set; }
        public string? AcSupplier { get; set; }
        public string? AcBank { get; set; }
        public string? AcMunicipality { get; set; }
        public string? AcWarehouse { get; set; }
        public string? AcDept { get; set; }
        public string? AcAddress { get; set; }
        public string? AcCountry { get; set; }
        public string? AcPost { get; set; }
        public string? AcPhone { get; set; }
        public string? AcFax { get; set; }
        public string? AcXmldocType { get; set; }
        public string? AcWayOfSale { get; set; }
        public string? AcSuppSaleMet { get; set; }
        public string? AcPincodePrefix { get; set; }
        public string? AcPin { get; set; }
    }
}
