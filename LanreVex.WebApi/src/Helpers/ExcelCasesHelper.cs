/*
 * Reads case rows from the first visible worksheet of an Excel file into ExcelImportCaseData
 * records. Rows after the header are read until the first blank row that follows data. Columns A
 * to K map to fields by position, with B and C parsed as dates and H as a decimal. GetCellValue
 * resolves shared and inline strings, and GetColumnIndex turns cell references into zero-based
 * columns so that rows with gaps still line up. Any exception while reading gives null instead of
 * a partial list.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Helpers;

internal static class ExcelCasesHelper
{
    public static IEnumerable<ExcelImportCaseData> GetImportCasesDataFromExcelFile(string fullExcelFileName)
    {
        var result = new List<ExcelImportCaseData>();

        try
        {
            using var document = SpreadsheetDocument.Open(fullExcelFileName, false);

            var workbookPart = document.WorkbookPart;
            // Null here means the workbook has no sheet list; having no usable sheet or no sheet
            // data gives an empty list instead.
            if (workbookPart?.Workbook?.Sheets == null)
                return null;

            WorksheetPart? selectedWorksheetPart = null;

            // The first sheet in workbook order wins if it is not named "hidden" in any letter
            // case, is not marked Hidden, and has a worksheet part; parts of other kinds are
            // passed over.
            foreach (var sheet in workbookPart.Workbook.Sheets.OfType<Sheet>())
            {
                var sheetName = sheet.Name?.Value ?? string.Empty;

                if (string.Equals(sheetName, "hidden", StringComparison.OrdinalIgnoreCase))
                    continue;

                if (sheet.State is not null &&
                    sheet.State.Value == SheetStateValues.Hidden)
                    continue;

                var sheetPart = workbookPart.GetPartById(sheet.Id!);
                if (sheetPart is WorksheetPart regularSheetPart)
                {
                    selectedWorksheetPart = regularSheetPart;
                    break;
                }
            }

            if (selectedWorksheetPart is null)
                return result;

            var sheetData = selectedWorksheetPart.Worksheet.Elements<SheetData>().FirstOrDefault();
            if (sheetData is null)
                return result;

            // rowIndex numbers records from 1 in output order, so Id counts imported rows, not
            // sheet rows; hasRows records that a data row has been seen.
            var rowIndex = 1;
            var hasRows = false;

            // Skip(1) treats the first Row element as the header, whatever its row number.
            foreach (var row in sheetData.Elements<Row>().Skip(1))
            {
                // Cells are keyed by the column in their reference, so a row with missing cells
                // still maps column C to index 2. Cells without a reference are ignored, and a
                // repeated column keeps its first cell.
                var cellsByColIndex = row.Elements<Cell>()
                    .Where(c => c.CellReference is not null)
                    .GroupBy(c => GetColumnIndex(c.CellReference!.Value))
                    .ToDictionary(g => g.Key, g => g.First());

                string? GetCell(int col)
                    => cellsByColIndex.TryGetValue(col, out var cell) ? GetCellValue(workbookPart, cell) : null;

                var isRowEmpty = false;
                // The flag turns true when any cell holds non-whitespace text. A row with no such
                // text is skipped while no data has been seen, and ends the import once data has
                // been seen, so anything below a gap is not read.
                foreach (var cell in cellsByColIndex.Values)
                {
                    var value = GetCellValue(workbookPart, cell);
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        isRowEmpty = true;
                        break;
                    }
                }

                if (!isRowEmpty)
                {
                    if (hasRows)
                        break;

                    continue;
                }

                hasRows = true;

                var colA = GetCell(0);
                var colB = GetCell(1);
                var colC = GetCell(2);
                var colD = GetCell(3);
                var colE = GetCell(4);
                var colF = GetCell(5);
                var colG = GetCell(6);
                var colH = GetCell(7);
                var colI = GetCell(8);
                var colJ = GetCell(9);
                var colK = GetCell(10);

                // Dates and amounts that cannot be parsed become null rather than rejecting the
                // row.
                var dateStart = ParseDate(colB);
                var dateEnd = ParseDate(colC);
                var disputeValue = ParseDecimal(colH);

                result.Add(new ExcelImportCaseData
                {
                    Id = rowIndex++,
                    ExternalId = colA ?? string.Empty,
                    DateStart = dateStart,
                    DateEnd = dateEnd,
                    RefNum = colD ?? string.Empty,
                    Description = colE ?? string.Empty,
                    OurParties = colF ?? string.Empty,
                    OppositeParties = colG ?? string.Empty,
                    DisputeValue = disputeValue,
                    Court = colI ?? string.Empty,
                    Judge = colJ ?? string.Empty,
                    AdministrativeBody = colK ?? string.Empty,
                });
            }
        }
        catch
        {
            // Any failure, such as an unreadable file or a shared-string index out of range,
            // discards everything read so far.
            return null;
        }

        return result;
    }

    /// <summary>
    /// First tries DateTime.TryParse in the current culture, then treats the text as an OLE
    /// Automation serial number, as Excel stores dates, where the fractional part is the time of
    /// day. A serial out of range makes FromOADate throw, and the caller's catch turns that into a
    /// null result.
    /// </summary>
    private static DateTime? ParseDate(string value)
    {
        if (string.IsNullOrWhiteSpace(value))
            return null;

        if (DateTime.TryParse(value, out var dt))
            return dt;

        if (double.TryParse(value, System.Globalization.NumberStyles.Any,
                            System.Globalization.CultureInfo.InvariantCulture, out var serial))
        {
            return DateTime.FromOADate(serial);
        }

        return null;
    }

    private static decimal? ParseDecimal(string value)
    {
        if (string.IsNullOrWhiteSpace(value))
            return null;

        // Tries the current culture first, then invariant, then invariant with commas turned into
        // dots. Group separators are not accepted in the first two tries, so "1,5" gives 1.5.
        if (decimal.TryParse(value, System.Globalization.NumberStyles.Any & ~System.Globalization.NumberStyles.AllowThousands,
                             System.Globalization.CultureInfo.CurrentCulture, out var decimalValue))
        {
            return decimalValue;
        }

        if (decimal.TryParse(value, System.Globalization.NumberStyles.Any & ~System.Globalization.NumberStyles.AllowThousands,
                             System.Globalization.CultureInfo.InvariantCulture, out decimalValue))
        {
            return decimalValue;
        }

        var normalized = value.Replace(',', '.');
        if (decimal.TryParse(normalized, System.Globalization.NumberStyles.Any,
                             System.Globalization.CultureInfo.InvariantCulture, out decimalValue))
        {
            return decimalValue;
        }

        return null;
    }

    /// <summary>
    /// Reads the leading letters of a reference as a base-26 number, ignoring case, and returns it
    /// zero-based: "A1" gives 0, and "AB12" gives 1*26+2-1 = 27. Reading stops at the first
    /// non-letter, so a reference that starts with a digit gives -1.
    /// </summary>
    private static int GetColumnIndex(string cellReference)
    {
        int columnIndex = 0;
        foreach (char c in cellReference)
        {
            if (c >= 'A' && c <= 'Z')
            {
                columnIndex *= 26;
                columnIndex += (c - 'A' + 1);
            }
            else if (c >= 'a' && c <= 'z')
            {
                columnIndex *= 26;
                columnIndex += (c - 'a' + 1);
            }
            else
            {
                break;
            }
        }
        return columnIndex - 1;
    }

    private static string GetCellValue(WorkbookPart workbookPart, Cell cell)
    {
        if (cell == null)
            return null;

        string value = cell.InnerText;

        if (cell.DataType == null)
            return value;

        // For a shared string, the cell holds an index into the shared string table, and the item
        // at that index supplies the text. Without the table or a numeric index, the raw text
        // falls through and is returned.
        if (cell.DataType.Value == CellValues.SharedString)
        {
            var stringTable = workbookPart.SharedStringTablePart;
            if (stringTable != null && int.TryParse(value, out int ssid))
            {
                return stringTable.SharedStringTable.ChildElements[ssid].InnerText;
            }
        }

        if (cell.DataType.Value == CellValues.InlineString)
        {
            // An inline string takes its text from the inline element, and falls back to the raw
            // text when that element has no Text.
            return cell.InlineString?.Text?.Text ?? value;
        }

        return value;
    }
}

/// <summary>
/// Holds one imported row. Text fields get an empty string for an empty cell, while dates and the
/// amount stay null.
/// </summary>
internal class ExcelImportCaseData
{
    public int Id { get; set; }
    public string ExternalId { get; set; }
    public DateTime? DateStart { get; set; }
    public DateTime? DateEnd { get; set; }
    public string RefNum { get; set; }
    public string Description { get; set; }
    public string OurParties { get; set; }
    public string OppositeParties { get; set; }
    public decimal? DisputeValue { get; set; }
    public string Court { get; set; }
    public string Judge { get; set; }
    public string AdministrativeBody { get; set; }
}

internal class ExcelImportProductContractPricesData
{
    public int Id { get; set; }
    public string AcIdent { get; set; }
    public string AcSubject { get; set; }
    public string AcClassif { get; set; }
    public string AcInvoInOut { get; set; }
    public decimal? AnContractPrice { get; set; }
    public decimal? AnRebate { get; set; }
    public decimal? AnRebate2 { get; set; }
    public decimal? AnRebate3 { get; set; }
    public string AcFormula { get; set; }
    public string AdValidityDateFrom { get; set; }
    public string AdValidityDateTo { get; set; }
    public int? AnPaymentPeriod { get; set; }
    public int? AnDeliveryDate { get; set; }
    public string AcCurrency { get; set; }
}
