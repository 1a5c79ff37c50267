/*
 * Builds an Excel template for importing products and returns it as XLSX bytes. Generate writes a
 * localized, styled heading row on the visible sheet. It copies each lookup list into a second
 * sheet, which it later hides, and names each copied range. Cells under the heading are then
 * limited to those named lists or to a price range. CreateListValidation fills the hidden sheet
 * and creates the list constraints, and AddValidation attaches a constraint with its error and
 * prompt boxes to a column.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.ImportExport
{
    public class ImportProductsExcelGenerator
    {
        /// <summary>
        /// Each list is enumerated twice, once to write it and once to count it, so it should give
        /// the same items both times; a null list throws in the foreach. Item types go to column 2,
        /// tax groups to 3, primary classifications to 7, secondary classifications to 8 and units
        /// to 9.
        /// </summary>
        public static byte[] Generate(string lang, IEnumerable<string> taxGroups, IEnumerable<string> itemTypes,
            IEnumerable<string> units, IEnumerable<string> primaryClassif, IEnumerable<string> secondaryClassif)
        {
            var wb = new XSSFWorkbook();
            // The sheet order matters: the visible sheet is index 0 and the list sheet is index 1,
            // which is the index hidden at the end. The named ranges refer to the list sheet by
            // its name "hidden".
            var rSheet = (XSSFSheet)wb.CreateSheet("Artikli");
            var data = (XSSFSheet)wb.CreateSheet("hidden");

            // headline
            string[] headline = new string[]
            {
                Localizer.Loc.ProductCode, Localizer.Loc.ProductName, Localizer.Loc.ItemType, Localizer.Loc.TaxGroup,
                Localizer.Loc.SuppliersPrice, Localizer.Loc.SellingPrice, Localizer.Loc.RetailPrice,
                Localizer.Loc.PrimaryClassification, Localizer.Loc.SecondaryClassification, Localizer.Loc.MeasurementUnit,
                Localizer.Loc.Barcode
            };
            // Row 0 holds the heading. That is why the validated ranges start at row 1.
            var headRow = rSheet.CreateRow(0);
            var headlineFont = wb.CreateFont();
            headlineFont.Boldweight = (short)FontBoldWeight.Bold;
            var headLineCellStyle = wb.CreateCellStyle();
            headLineCellStyle.SetFont(headlineFont);
            headLineCellStyle.BorderBottom = BorderStyle.Medium;
            headLineCellStyle.FillForegroundColor = HSSFColor.Red.Index;
            headLineCellStyle.FillPattern = FillPattern.SolidForeground;

            // Headings go into columns in array order, and the column numbers passed to the
            // validations below rely on that order. Reordering the array means renumbering those
            // calls.
            int index = 0;
            foreach (var cellValue in headline)
            {
                var cell = headRow.CreateCell(index++);
                cell.SetCellValue(cellValue);
                cell.CellStyle = headLineCellStyle;
            }

            // setup data validation
            var dataValidationHelper = new XSSFDataValidationHelper(rSheet);

            // itemTypes constraint (text)
            AddValidation(rSheet, CreateListValidation(rSheet, data, dataValidationHelper, itemTypes, 2), dataValidationHelper, 2, 2,
                Localizer.Loc.InvalidValue, Localizer.Loc.ChooseIdent, Localizer.Loc.ItemType, Localizer.Loc.ChooseIdent);

            // taxGroups constraint (text)
            AddValidation(rSheet, CreateListValidation(rSheet, data, dataValidationHelper, taxGroups, 3), dataValidationHelper, 3, 3,
                Localizer.Loc.InvalidValue, Localizer.Loc.ChooseTaxGroup, Localizer.Loc.DataImportProperty_TaxRate, Localizer.Loc.ChooseTaxGroup);

            // units constraint (text)
            AddValidation(rSheet, CreateListValidation(rSheet, data, dataValidationHelper, units, 9), dataValidationHelper, 9, 9,
                Localizer.Loc.InvalidValue, Localizer.Loc.ChooseMeasurementUnit, Localizer.Loc.MeasurementUnit, Localizer.Loc.ChooseMeasurementUnit);

            // primaryClassif constraint (decimal)
            AddValidation(rSheet, CreateListValidation(rSheet, data, dataValidationHelper, primaryClassif, 7), dataValidationHelper, 7, 7,
                Localizer.Loc.InvalidValue, Localizer.Loc.ChoosePrimaryClassification, Localizer.Loc.PrimaryClassification, Localizer.Loc.ChoosePrimaryClassification);

            // secondaryClassif constraint (decimal)
            AddValidation(rSheet, CreateListValidation(rSheet, data, dataValidationHelper, secondaryClassif, 8), dataValidationHelper, 8, 8,
                Localizer.Loc.InvalidValue, Localizer.Loc.ChooseSecondaryClassification, Localizer.Loc.SecondaryClassification, Localizer.Loc.ChooseSecondaryClassification);

            // suppliers price constraint (decimal)
            AddValidation(rSheet, (XSSFDataValidationConstraint)dataValidationHelper.CreateDecimalConstraint(OperatorType.BETWEEN, "0", "1000000"), dataValidationHelper, 4, 4,
                Localizer.Loc.InvalidValue, Localizer.Loc.EnterPrice, Localizer.Loc.SuppliersPrice, Localizer.Loc.EnterPrice);

            // selling price constraint (decimal)
            AddValidation(rSheet, (XSSFDataValidationConstraint)dataValidationHelper.CreateDecimalConstraint(OperatorType.BETWEEN, "0", "1000000"), dataValidationHelper, 5, 5,
                Localizer.Loc.InvalidValue, Localizer.Loc.EnterPrice, Localizer.Loc.SellingPrice, Localizer.Loc.EnterPrice);

            // retail price constraint (decimal)
            AddValidation(rSheet, (XSSFDataValidationConstraint)dataValidationHelper.CreateDecimalConstraint(OperatorType.BETWEEN, "0", "1000000"), dataValidationHelper, 6, 6,
                Localizer.Loc.InvalidValue, Localizer.Loc.EnterPrice, Localizer.Loc.RetailPrice, Localizer.Loc.EnterPrice);

            // data format
            var headCharStyle = (XSSFCellStyle)wb.CreateCellStyle();
            // Sets a two-decimal format with thousands separators as the default style for the
            // three price columns, 4 to 6, which also carry the 0 to 1000000 decimal constraint.
            var format = (XSSFDataFormat)wb.CreateDataFormat();
            headCharStyle.SetDataFormat(format.GetFormat("#,##0.00"));
            rSheet.SetDefaultColumnStyle(4, headCharStyle);
            rSheet.SetDefaultColumnStyle(5, headCharStyle);
            rSheet.SetDefaultColumnStyle(6, headCharStyle);

            // make changes
            rSheet.AutoSizeColumn(0);
            // Hides the sheet at index 1, the list sheet, once every list has been written to it.
            wb.SetSheetHidden(1, true);

            // MemoryStream.ToArray still returns the written bytes even if writing the workbook
            // closed the stream.
            using (var ms = new MemoryStream())
            {
                wb.Write(ms, false);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Gets excel column name from the number (A, B, C, ..., Z, AA, AB, ..., AZ, ...).
        /// </summary>
        /// <param name="columnNumber">Column number</param>
        /// <returns>Excel column name.</returns>
        private static string GetExcelColumnName(int columnNumber)
        {
            // The input is 1-based, and 0 or a negative number gives an empty string. Each pass
            // takes the last letter from (n-1) mod 26. For example, 28 gives modulo 1, so "B",
            // then dividend (28-1)/26 = 1, which gives "A", so the result is "AB".
            int dividend = columnNumber;
            string columnName = string.Empty;
            int modulo;
            while (dividend > 0)
            {
                modulo = ((dividend - 1) % 26);
                columnName = System.Convert.ToChar(65 + modulo).ToString() + columnName;
                dividend = ((dividend - modulo) / 26);
            }

            return columnName;
        }

        /// <summary>
        /// Creates twist for list validation.
        /// </summary>
        /// <param name="sheet">Workbook</param>
        /// <param name="dataValidationHelper">Excel validation helper</param>
        /// <param name="values">Values</param>
        /// <param name="columnFrom">Column from</param>
        /// <returns></returns>
        private static XSSFDataValidationConstraint CreateListValidation(XSSFSheet sheet, XSSFSheet data, XSSFDataValidationHelper dataValidationHelper, IEnumerable<string> values, int columnFrom)
        {
            // hidden list
            int rowIndex = 0;
            // Lists share rows on the hidden sheet, each in its own column. An existing row is
            // reused so that an earlier list's cells are not lost when a later list is written.
            foreach (var value in values)
            {
                var row = data.GetRow(rowIndex);
                if (row == null)
                {
                    row = data.CreateRow(rowIndex);
                }

                // The list is stored in the hidden sheet's column with the same index as the
                // target column on the visible sheet. For example, units for column 9 go to hidden
                // column 9.
                row.CreateCell(columnFrom).SetCellValue(value);
                rowIndex++;
            }

            // The conversion is 1-based, so column index 2 becomes "C".
            var listDropLetter = GetExcelColumnName(columnFrom + 1);
            var workBook = sheet.Workbook;
            // The name "hidden" plus the column index makes each list's named range unique per
            // column. The list constraint refers to that name and not to a direct range.
            var nameRange = workBook.CreateName();
            nameRange.NameName = "hidden" + columnFrom.ToString();
            // The range covers rows 1 to the value count. With an empty list it covers row 1
            // alone, which stays empty.
            nameRange.RefersToFormula = "hidden!$" + listDropLetter + "$1:$" + listDropLetter + "$" + System.Math.Max(1, values.Count()).ToString();
            return (XSSFDataValidationConstraint)dataValidationHelper.CreateFormulaListConstraint("hidden" + columnFrom.ToString());
        }

        /// <summary>
        /// Adds data validatio to the sheet.
        /// </summary>
        /// <param name="sheet">Sheet</param>
        /// <param name="dataValidationConstraint">Constraint</param>
        /// <param name="dataValidationHelper">Excel validation helper</param>
        /// <param name="columnFrom">Column from</param>
        /// <param name="columnTo">Column to</param>
        /// <param name="errorTitle">Title for error</param>
        /// <param name="errorText">Text for error</param>
        /// <param name="promptTitle">Title for prompt</param>
        /// <param name="promptText">Text for prompt</param>
        private static void AddValidation(XSSFSheet sheet, XSSFDataValidationConstraint dataValidationConstraint, XSSFDataValidationHelper dataValidationHelper,
            int columnFrom, int columnTo, string errorTitle, string errorText, string promptTitle, string promptText)
        {
            // set which cells will have constraint validation
            int maxRowCount = 32767;
            // Row and column indices here are 0-based. Rows 1 to 32767 are covered, so everything
            // below the heading down to that row is constrained, and only within columns
            // columnFrom to columnTo.
            var constrainedSet = new CellRangeAddressList(1, maxRowCount, columnFrom, columnTo); // first row is headline

            // apply constraint validation
            var dataValidation = (XSSFDataValidation)dataValidationHelper.CreateValidation(dataValidationConstraint, constrainedSet);
            dataValidation.ShowErrorBox = true;
            dataValidation.SuppressDropDownArrow = true;
            // With the STOP style, a value that fails the constraint is rejected rather than only
            // warned about.
            dataValidation.ErrorStyle = ERRORSTYLE.STOP;
            dataValidation.CreateErrorBox(errorTitle, errorText);
            dataValidation.ShowErrorBox = true;

            // The prompt box shows its title and text when a constrained cell is selected.
            dataValidation.CreatePromptBox(promptTitle, promptText);
            dataValidation.ShowPromptBox = true;

            // data validation
            sheet.AddValidationData(dataValidation);
        }
    }
}
