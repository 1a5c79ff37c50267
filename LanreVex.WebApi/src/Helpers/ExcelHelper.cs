/*
 * Reads the first visible worksheet of an Excel file with the Open XML SDK and turns each data row
 * into an import model: legal case rows in ExcelCasesHelper and product contract price rows in
 * ExcelProductContractPricesHelper. Both readers skip the first row element as a header and skip
 * blank rows before the data. They end at the first blank row after data has started. Cells are
 * matched to fields by their column letter. Each reader returns null when the workbook has no
 * sheet list or when anything throws while reading. It returns an empty list when there is no
 * usable visible worksheet. The two classes hold their own copies of the column and cell-value
 * helpers, and they parse numbers and dates differently.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace LanreVex.WebApi.Helpers;

internal static class ExcelCasesHelper
{
    public static IEnumerable<ExcelImportCaseData> GetImportCasesDataFromExcelFile(string fullExcelFileName)
    {
        var data = new List<ExcelImportCaseData>();

        try
        {
            using (var document = SpreadsheetDocument.Open(fullExcelFileName, false))
            {
                var workbookPart = document.WorkbookPart;
                if (workbookPart?.Workbook?.Sheets == null) return null;

                WorksheetPart? worksheetPart = null;
                // The sheet chosen is the first one, in workbook order, whose name is not "hidden"
                // in any letter case, whose state is not Hidden, and whose part is a worksheet
                // rather than, for example, a chartsheet.
                foreach (var sheetObj in workbookPart.Workbook.Sheets.OfType<Sheet>())
                {
                    var name = sheetObj.Name?.Value ?? string.Empty;
                    if (string.Equals(name, "hidden", StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (sheetObj.State != null && sheetObj.State.Value == SheetStateValues.Hidden)
                        continue;

                    var sheetPart = workbookPart.GetPartById(sheetObj.Id!);
                    if (sheetPart is WorksheetPart wp)
                    {
                        worksheetPart = wp;
                        break;
                    }
                }

                if (worksheetPart == null)
                    return data;

                var sheetData = worksheetPart.Worksheet.Elements<SheetData>().FirstOrDefault();
                if (sheetData == null) return data;

                var rows = sheetData.Elements<Row>();

                // Ids number the imported rows from 1 in order, so leading blank rows and the
                // header do not shift them.
                int id = 1;
                bool firstNonEmptyRowFound = false;

                // Skip(1) drops the first Row element stored in the XML. Rows with no cells may
                // have no Row element at all, so such gaps neither count as the header nor stop
                // the import. Only a stored row whose cells are all blank ends it.
                foreach (var row in rows.Skip(1)) // Skip header row
                {
                    // Keys are zero-based column indexes taken from each cell's reference. Cells
                    // without a reference are dropped, and if two cells share a column the first
                    // one is kept. Columns that have no stored cell are simply absent, so Get
                    // returns null for them.
                    var cellsByColIndex = row.Elements<Cell>()
                    .Where(c => c.CellReference != null)
                    .GroupBy(c => GetColumnIndex(c.CellReference!.Value!))
                    .ToDictionary(g => g.Key, g => g.First());

                    string? Get(int col) => GetCellValue(workbookPart, cellsByColIndex.TryGetValue(col, out var c) ? c : null);

                    bool hasContent = false;
                    foreach (var c in cellsByColIndex.Values)
                    {
                        var val = GetCellValue(workbookPart, c);
                        if (!string.IsNullOrWhiteSpace(val)) { hasContent = true; break; }
                    }

                    // Blank rows before the first data row are passed over. The first blank row
                    // after data ends the whole read, and anything below it is ignored.
                    if (!hasContent)
                    {
                        if (firstNonEmptyRowFound) break;
                        continue;
                    }
                    firstNonEmptyRowFound = true;

                    string? colA = Get(0);
                    string? colB = Get(1);
                    string? colC = Get(2);
                    string? colD = Get(3);
                    string? colE = Get(4);
                    string? colF = Get(5);
                    string? colG = Get(6);
                    string? colH = Get(7);
                    string? colI = Get(8);
                    string? colJ = Get(9);
                    string? colK = Get(10);

                    DateTime? dateStart = ParseDate(colB);
                    DateTime? dateEnd = ParseDate(colC);
                    decimal? disputeValue = ParseDecimal(colH);

                    // Text fields become empty strings when their cell is missing. Dates and the
                    // dispute value stay null when they are blank or cannot be parsed.
                    data.Add(new ExcelImportCaseData
                    {
                        Id = id++,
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
                        AdministrativeBody = colK ?? string.Empty
                    });
                }
            }
        }
        catch
        {
            return null;
        }

        return data;
    }

    /// <summary>
    /// Tries the current culture's date parsing first. If that fails, a numeric text such as
    /// "45000", which is how a date-formatted cell with no data type stores its value, is read as
    /// an OLE Automation serial day count. FromOADate throws for values outside its range, and the
    /// caller's catch turns that into a null result for the whole file.
    /// </summary>
    private static DateTime? ParseDate(string? value)
    {
        if (string.IsNullOrWhiteSpace(value)) return null;

        if (DateTime.TryParse(value, out var dt))
            return dt;

        if (double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out var oa))
            return DateTime.FromOADate(oa);

        return null;
    }

    private static decimal? ParseDecimal(string? value)
    {
        if (string.IsNullOrWhiteSpace(value)) return null;

        // Tries the current culture, then the invariant culture, then the text with commas changed
        // to dots. Group separators are not accepted in the first two tries, so "1,5" under the
        // invariant culture falls through to the third and gives 1.5, not 15.
        if (decimal.TryParse(value, NumberStyles.Any & ~NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out var d))
            return d;

        if (decimal.TryParse(value, NumberStyles.Any & ~NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d))
            return d;

        var replaced = value.Replace(',', '.');
        if (decimal.TryParse(replaced, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
            return d;

        return null;
    }

    /// <summary>
    /// Letters before the row number are read as a base-26 column number, then shifted to
    /// zero-based. "A1" gives 0, "Z5" gives 25, and "AA3" gives 1*26+1-1 = 26. Reading stops at the
    /// first character that is not a letter.
    /// </summary>
    private static int GetColumnIndex(string cellReference)
    {
        int colIndex = 0;
        for (int i = 0; i < cellReference.Length; i++)
        {
            char c = cellReference[i];
            if (c >= 'A' && c <= 'Z')
                colIndex = colIndex * 26 + (c - 'A' + 1);
            else if (c >= 'a' && c <= 'z')
                colIndex = colIndex * 26 + (char.ToUpperInvariant(c) - 'A' + 1);
            else
                break;
        }

        return colIndex - 1;
    }

    /// <summary>
    /// A cell with no data type returns its raw text, so numbers and dates come back as their
    /// stored numeric strings. A shared-string cell holds an index into the workbook's shared
    /// string table. An inline-string cell holds its own text. Other typed cells, such as booleans,
    /// return their raw stored text.
    /// </summary>
    private static string? GetCellValue(WorkbookPart workbookPart, Cell? cell)
    {
        if (cell == null) return null;

        var value = cell.InnerText;
        if (cell.DataType == null) return value;

        if (cell.DataType.Value == CellValues.SharedString)
        {
            var sstPart = workbookPart.SharedStringTablePart;
            if (sstPart != null && int.TryParse(value, out var sstIndex))
            {
                // InnerText joins the text of all child elements, so a rich-text entry split into
                // formatted runs comes back as one string. An index outside the table throws, and
                // the caller's catch turns that into a null result.
                return sstPart.SharedStringTable.ChildElements[sstIndex].InnerText;
            }
        }

        if (cell.DataType.Value == CellValues.InlineString)
        {
            // A rich-text inline string has runs instead of a single text element, and then the
            // cell's full InnerText is used.
            return cell.InlineString?.Text?.Text ?? value;
        }

        return value;
    }
}

/// <summary>
/// One imported case row. Id is the row's order among imported rows, not its sheet row number.
/// </summary>
internal class ExcelImportCaseData
{
    public int Id { get; set; }
    public string? ExternalId { get; set; }
    public DateTime? DateStart { get; set; }
    public DateTime? DateEnd { get; set; }
    public string? RefNum { get; set; }
    public string? Description { get; set; }
    public string? OurParties { get; set; }
    public string? OppositeParties { get; set; }
    public decimal? DisputeValue { get; set; }
    public string? Court { get; set; }
    public string? Judge { get; set; }
    public string? AdministrativeBody { get; set; }
}

/// <summary>
/// One imported contract price row. The validity dates are kept as "yyyy-MM-dd" strings, or as
/// empty strings when blank or unparseable.
/// </summary>
internal class ExcelImportProductContractPricesData
{
    public int Id { get; set; }
    public string? AcIdent { get; set; }
    public string? AcSubject { get; set; }
    public string? AcClassif { get; set; }
    public string? AcInvoInOut { get; set; }
    public decimal? AnContractPrice { get; set; }
    public decimal? AnRebate { get; set; }
    public decimal? AnRebate2 { get; set; }
    public decimal? AnRebate3 { get; set; }
    public string? AcFormula { get; set; }
    public string? AdValidityDateFrom { get; set; }
    public string? AdValidityDateTo { get; set; }
    public int? AnPaymentPeriod { get; set; }
    public int? AnDeliveryDate { get; set; }
    public string? AcCurrency { get; set; }
}

internal static class ExcelProductContractPricesHelper
{
    public static IEnumerable<ExcelImportProductContractPricesData> GetImportProductContractPricesDataFromExcelFile(string fullExcelFileName)
    {
        var data = new List<ExcelImportProductContractPricesData>();

        try
        {
            using (var document = SpreadsheetDocument.Open(fullExcelFileName, false))
            {
                var workbookPart = document.WorkbookPart;
                if (workbookPart?.Workbook?.Sheets == null) return null;

                var worksheetPart = GetFirstVisibleWorksheetPart(workbookPart);
                if (worksheetPart == null) return data;

                var sheetData = worksheetPart.Worksheet.Elements<SheetData>().FirstOrDefault();
                if (sheetData == null) return data;

                var rows = sheetData.Elements<Row>();
                int id = 1;
                bool firstNonEmptyRowFound = false;

                foreach (var row in rows.Skip(1)) // Skip header row
                {
                    var cellsByColIndex = row.Elements<Cell>()
                    .Where(c => c.CellReference != null)
                    .GroupBy(c => GetColumnIndex(c.CellReference!.Value!))
                    .ToDictionary(g => g.Key, g => g.First());

                    if (!HasAnyValue(workbookPart, cellsByColIndex))
                    {
                        if (firstNonEmptyRowFound) break;
                        continue;
                    }

                    firstNonEmptyRowFound = true;
                    data.Add(ConvertRowToModel(workbookPart, cellsByColIndex, id++));
                }
            }
        }
        catch
        {
            return null;
        }

        return data;
    }

    /// <summary>
    /// Uses the same sheet choice as ExcelCasesHelper: skip sheets named "hidden" or marked Hidden,
    /// and take the first one whose part is a worksheet.
    /// </summary>
    private static WorksheetPart? GetFirstVisibleWorksheetPart(WorkbookPart workbookPart)
    {
        foreach (var sheetObj in workbookPart.Workbook.Sheets.OfType<Sheet>())
        {
            var name = sheetObj.Name?.Value ?? string.Empty;
            if (string.Equals(name, "hidden", StringComparison.OrdinalIgnoreCase))
                continue;
            if (sheetObj.State != null && sheetObj.State.Value == SheetStateValues.Hidden)
                continue;

            var sheetPart = workbookPart.GetPartById(sheetObj.Id!);
            if (sheetPart is WorksheetPart wp)
                return wp;
        }

        return null;
    }

    private static bool HasAnyValue(WorkbookPart workbookPart, Dictionary<int, Cell> cellsByColIndex)
    {
        foreach (var c in cellsByColIndex.Values)
        {
            var val = GetCellValue(workbookPart, c);
            if (!string.IsNullOrWhiteSpace(val)) return true;
        }
        return false;
    }

    /// <summary>
    /// Unlike the case import, text columns stay null when their cell is missing. A blank price or
    /// rebate gives 0, and a blank payment period or delivery date gives 0. Non-integer text in
    /// those two, such as "30.5", gives null.
    /// </summary>
    private static ExcelImportProductContractPricesData ConvertRowToModel(WorkbookPart workbookPart, Dictionary<int, Cell> cellsByColIndex, int rowIndex)
    {
        string? Get(int col) => GetCellValue(workbookPart, cellsByColIndex.TryGetValue(col, out var c) ? c : null);

        string? s3 = Get(3);
        string? s4 = Get(4);
        string? s5 = Get(5);
        string? s6 = Get(6);
        string? s10 = Get(10);
        string? s11 = Get(11);

        // An unparseable date becomes an empty string, the same as a blank cell, so the two cases
        // cannot be told apart afterwards.
        string? dateFrom = Get(8);
        string? dateTo = Get(9);

        return new ExcelImportProductContractPricesData
        {
            Id = rowIndex,
            AcIdent = Get(0),
            AcSubject = Get(1),
            AcInvoInOut = Get(2),
            AnContractPrice = ParseDecimalSafe(s3),
            AnRebate = ParseDecimalSafe(s4),
            AnRebate2 = ParseDecimalSafe(s5),
            AnRebate3 = ParseDecimalSafe(s6),
            AcFormula = Get(7),
            AdValidityDateFrom = string.IsNullOrEmpty(dateFrom) ? string.Empty : ParseDateSafe(dateFrom)?.ToString("yyyy-MM-dd") ?? string.Empty,
            AdValidityDateTo = string.IsNullOrEmpty(dateTo) ? string.Empty : ParseDateSafe(dateTo)?.ToString("yyyy-MM-dd") ?? string.Empty,
            AnPaymentPeriod = string.IsNullOrEmpty(s10) ? 0 : int.TryParse(s10, out var paymentPeriod) ? paymentPeriod : null,
            AnDeliveryDate = string.IsNullOrEmpty(s11) ? 0 : int.TryParse(s11, out var deliveryDate) ? deliveryDate : null,
            AcCurrency = Get(12)
        };
    }

    /// <summary>
    /// Same base-26 conversion as in ExcelCasesHelper. For example, "M7" gives 12.
    /// </summary>
    private static int GetColumnIndex(string cellReference)
    {
        int colIndex = 0;
        for (int i = 0; i < cellReference.Length; i++)
        {
            char c = cellReference[i];
            if (c >= 'A' && c <= 'Z')
                colIndex = colIndex * 26 + (c - 'A' + 1);
            else if (c >= 'a' && c <= 'z')
                colIndex = colIndex * 26 + (char.ToUpperInvariant(c) - 'A' + 1);
            else
                break;
        }

        return colIndex - 1;
    }

    /// <summary>
    /// Same resolution as ExcelCasesHelper.GetCellValue: raw text for untyped cells, and a table
    /// lookup for shared strings.
    /// </summary>
    private static string? GetCellValue(WorkbookPart workbookPart, Cell? cell)
    {
        if (cell == null) return null;

        var value = cell.InnerText;
        if (cell.DataType == null) return value;

        if (cell.DataType.Value == CellValues.SharedString)
        {
            var sstPart = workbookPart.SharedStringTablePart;
            if (sstPart != null && int.TryParse(value, out var sstIndex))
            {
                return sstPart.SharedStringTable.ChildElements[sstIndex].InnerText;
            }
        }

        if (cell.DataType.Value == CellValues.InlineString)
        {
            return cell.InlineString?.Text?.Text ?? value;
        }

        return value;
    }

    /// <summary>
    /// The exact formats listed in DateTimeHelper.SupportedDateFormats are tried first under the
    /// invariant culture, then general parsing under the current culture. There is no serial-number
    /// step like the one in ExcelCasesHelper.ParseDate.
    /// </summary>
    private static DateTime? ParseDateSafe(string? dateString)
    {
        if (string.IsNullOrEmpty(dateString)) return null;

        if (DateTime.TryParseExact(
            dateString,
            DateTimeHelper.SupportedDateFormats,
            CultureInfo.InvariantCulture,
            DateTimeStyles.None,
            out DateTime result))
        {
            return result;
        }

        if (DateTime.TryParse(dateString, out DateTime fallbackResult))
        {
            return fallbackResult;
        }

        return null;
    }

    /// <summary>
    /// Whichever separator appears last is taken as the decimal point. "1.234,5" gives 1234.5,
    /// "1,234.5" gives 1234.5, and "1,5" gives 1.5. Empty text gives 0, and text that still fails
    /// to parse gives null, which the import's validation reports for a contract price.
    /// </summary>
    private static decimal? ParseDecimalSafe(string? value)
    {
        if (string.IsNullOrEmpty(value)) return 0;
        int lastComma = value.LastIndexOf(',');
        int lastDot = value.LastIndexOf('.');

        if (lastComma > lastDot) value = value.Replace(".", "").Replace(',', '.');
        else if (lastDot > lastComma) value = value.Replace(",", "");

        // When the text has neither separator, both indexes are -1 and it is parsed as it stands,
        // so "250" gives 250.
        return decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out var result) ? result : null;
    }
}
