/*
 * Reads contract-price import rows from an Excel workbook through OLE DB. The connection string is
 * the ExcelProvider app setting with the file name substituted. The first worksheet whose name
 * contains '$', other than hidden$, is loaded whole into a DataTable, and the connection is closed
 * before any rows are converted. The first thirteen columns of each row are then mapped by
 * position to one ExcelImportProductContractPricesData.
 */
using LanreVex_Data;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace LanreVex.BackOffice.Helpers
{
    internal static class ExcelProductContractPricesHelper
    {
        public static IEnumerable<ExcelImportProductContractPricesData> GetImportProductContractPricesDataFromExcelFile(string fullExcelFileName)
        {
            string worksheetName = null;
            DataTable dataTable = null;

            // The ExcelProvider setting must hold a {0} placeholder for the file path; without
            // one, string.Format drops the path.
            string connectionString = string.Format(ConfigurationManager.AppSettings.Get("ExcelProvider"), fullExcelFileName);
            DataTable dataFileContent = new DataTable();

            List<ExcelImportProductContractPricesData> importOrderPostData = new List<ExcelImportProductContractPricesData>();

            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    using (dataTable = conn.GetSchema("Tables"))
                    {
                        foreach (DataRow drSheet in dataTable.Rows)
                        {
                            string worksheet = drSheet["TABLE_NAME"].ToString();

                            // Only the first matching sheet in schema order is used. If none
                            // matches, worksheetName stays null, no query runs and an empty list
                            // is returned.
                            if (worksheet.Contains('$') && worksheet != "hidden$")
                            {
                                worksheetName = worksheet;
                                break;
                            }
                        }

                        dataTable.Clear();
                    }

                    if (!string.IsNullOrWhiteSpace(worksheetName))
                    {
                        using (OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter("SELECT * FROM [" + worksheetName + "]", conn))
                        {
                            oleDbDataAdapter.Fill(dataFileContent);
                        }
                    }
                }
                finally
                {
                    conn.Close();
                }
            }

            if (dataFileContent == null) { return null; }

            // Ids are numbered 1, 2, 3 in row order, whatever ids the sheet itself holds.
            int rbr = 1;
            foreach (DataRow dataTableRow in dataFileContent.Rows)
            {
                bool isRowNotEmpty = false;

                foreach (var dataTableRowItem in dataTableRow.ItemArray)
                {
                    if (dataTableRowItem != null && dataTableRowItem != DBNull.Value)
                    {
                        isRowNotEmpty = true;
                        break;
                    }
                }

                // The first row whose cells are all null or DBNull ends the import. Rows after it
                // are ignored, and the list built so far is returned.
                if (!isRowNotEmpty) { return importOrderPostData; }

                // DBNull converts to an empty string, so empty cells take the 0 or empty defaults
                // below. A sheet with fewer than 13 columns makes these indexers throw.
                string row0 = dataTableRow[0].ToString();
                string row1 = dataTableRow[1].ToString();
                string row2 = dataTableRow[2].ToString();
                string row3 = dataTableRow[3].ToString();
                string row4 = dataTableRow[4].ToString();
                string row5 = dataTableRow[5].ToString();
                string row6 = dataTableRow[6].ToString();
                string row7 = dataTableRow[7].ToString();
                string row8 = dataTableRow[8].ToString();
                string row9 = dataTableRow[9].ToString();
                string row10 = dataTableRow[10].ToString();
                string row11 = dataTableRow[11].ToString();
                string row12 = dataTableRow[12].ToString();

                // Conversions use the current culture and throw on text that doesn't parse.
                // Validity dates are parsed and written again in Localizer.Loc.DateFormat.
                importOrderPostData.Add(new ExcelImportProductContractPricesData
                {
                    Id = rbr++,
                    AcIdent = row0,
                    AcSubject = row1,
                    AcInvoInOut = row2,
                    AnContractPrice = !string.IsNullOrEmpty(row3) ? Convert.ToDecimal(row3) : 0,
                    AnRebate = !string.IsNullOrEmpty(row4) ? Convert.ToDecimal(row4) : 0,
                    AnRebate2 = !string.IsNullOrEmpty(row5) ? Convert.ToDecimal(row5) : 0,
                    AnRebate3 = !string.IsNullOrEmpty(row6) ? Convert.ToDecimal(row6) : 0,
                    AcFormula = row7,
                    AdValidityDateFrom = !string.IsNullOrEmpty(row8) ? Convert.ToDateTime(row8).ToString(Localizer.Loc.DateFormat) : string.Empty,
                    AdValidityDateTo = !string.IsNullOrEmpty(row9) ? Convert.ToDateTime(row9).ToString(Localizer.Loc.DateFormat) : string.Empty,
                    AnPaymentPeriod = !string.IsNullOrEmpty(row10) ? Convert.ToInt32(row10) : 0,
                    AnDeliveryDate = !string.IsNullOrEmpty(row11) ? Convert.ToInt32(row11) : 0,
                    AcCurrency = row12
                });
            }

            return importOrderPostData;
        }
    }
}
