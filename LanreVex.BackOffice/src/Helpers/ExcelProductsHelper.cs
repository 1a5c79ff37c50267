/*
 * Reads product rows from the first worksheet of an Excel file through OLE DB and turns each row
 * into an ExcelImportProductData. The connection string comes from the ExcelProvider app setting,
 * with the file path placed at {0}. The schema's table list picks the sheet, a SELECT * fills a
 * DataTable, and the rows are then mapped by column position, 0 through 16, into text and double
 * fields. Reading stops at the first row with no values, and ids are numbered from 1 in row order.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace LanreVex.BackOffice.Helpers
{
    internal static class ExcelProductsHelper
    {
        public static IEnumerable<ExcelImportProductData> GetImportProductsDataFromExcelFile(string fullExcelFileName)
        {
            string sheetName = null;
            DataTable excelSheets = null;
            // The setting must be a format string with a {0} slot for the path; a missing setting
            // makes string.Format throw.
            string connectionString = string.Format(ConfigurationManager.AppSettings.Get("ExcelProvider"), fullExcelFileName);
            DataTable sheetParsedData = new DataTable();
            List<ExcelImportProductData> result = new List<ExcelImportProductData>();

            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    using (excelSheets = conn.GetSchema("Tables"))
                    {
                        foreach (DataRow row in excelSheets.Rows)
                        {
                            var name = row["TABLE_NAME"].ToString();

                            // Worksheet tables carry a '$' in their name. The first match in
                            // schema order wins, skipping a table named exactly "hidden$".
                            if (name.Contains('$') && name != "hidden$")
                            {
                                sheetName = name;
                                break;
                            }
                        }

                        excelSheets.Clear();
                    }

                    // When no sheet matches, the DataTable stays empty and an empty list is
                    // returned.
                    if (!String.IsNullOrWhiteSpace(sheetName))
                    {
                        using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}]", sheetName), conn))
                        {
                            dataAdapter.Fill(sheetParsedData);
                        }
                    }
                }
                finally
                {
                    // Close in finally runs even when Open or Fill throws; the exception still
                    // reaches the caller.
                    conn.Close();
                }
            }

            if (sheetParsedData == null)
                return null;

            int index = 1;
            foreach (DataRow dr in sheetParsedData.Rows)
            {
                bool isEmpty = false;
                // isEmpty turns true as soon as any cell holds a non-null, non-DBNull value, so
                // here it marks a row that has data.
                foreach (object value in dr.ItemArray)
                {
                    if (value != null && value != DBNull.Value)
                    {
                        isEmpty = true;
                        break;
                    }
                }
                // A row whose cells are all null or DBNull ends the import there; rows after it
                // are never read, even if they hold data.
                if (!isEmpty)
                {
                    return result;
                }

                // Cells are read by position, so the sheet needs at least 17 columns or the
                // indexer throws. DBNull cells become empty strings.
                string acIdent = dr[0].ToString();
                string acName = dr[1].ToString();
                string acSupplier = dr[2].ToString();
                string acCode = dr[3].ToString();
                string acUm = dr[4].ToString();
                string acSetOfItem = dr[5].ToString();
                string acVatcode = dr[6].ToString();
                string anRtprice = dr[7].ToString();
                string anWsprice = dr[8].ToString();
                string anWsprice2 = dr[9].ToString();
                string anPrStPrice = dr[10].ToString();
                string acCurrency = dr[11].ToString();
                string acClassif = dr[12].ToString();
                string acClassif2 = dr[13].ToString();
                string acCustTariff = dr[14].ToString();
                string anPriceSupp = dr[15].ToString();
                string acVatcodeReceive = dr[16].ToString();


                result.Add(new ExcelImportProductData
                {
                    Id = index++,
                    AcIdent = acIdent,
                    AcName = acName,
                    AcSupplier = acSupplier,
                    AcCode = acCode,
                    AcUm = acUm,
                    AcSetOfItem = acSetOfItem,
                    AcVatcode = acVatcode,
                    AnRtprice = !String.IsNullOrEmpty(anRtprice) ? Convert.ToDouble(anRtprice) : 0,
                    AnWsprice = !String.IsNullOrEmpty(anWsprice) ? Convert.ToDouble(anWsprice) : 0,
                    AnWsprice2 = !String.IsNullOrEmpty(anWsprice2) ? Convert.ToDouble(anWsprice2) : 0,
                    AnPrStPrice = !String.IsNullOrEmpty(anPrStPrice) ? Convert.ToDouble(anPrStPrice) : 0,
                    AcCurrency = acCurrency,
                    AcClassif = acClassif,
                    AcClassif2 = acClassif2,
                    AcCustTariff = acCustTariff,
                    AnPriceSupp = !String.IsNullOrEmpty(anPriceSupp) ? Convert.ToDouble(anPriceSupp) : 0,
                    AcVatcodeReceive = acVatcodeReceive,
                });
            }

            return result;
        }
    }

    /// <summary>
    /// One imported product row; Id is its 1-based position among the rows read.
    /// </summary>
    class ExcelImportProductData
    {
        public int Id { get; set; }
        public string AcIdent { get; set; }
        public string AcName { get; set; }
        public string AcSupplier { get; set; }
        public string AcCode { get; set; }
        public string AcUm { get; set; }
        public string AcSetOfItem { get; set; }
        public string AcVatcode { get; set; }
        public double AnRtprice { get; set; }
        public double AnWsprice { get; set; }
        public double AnWsprice2 { get; set; }
        public double AnPrStPrice { get; set; }
        public string AcCurrency { get; set; }
        public string AcClassif { get; set; }
        public string AcClassif2 { get; set; }
        public string AcCustTariff { get; set; }
        public double AnPriceSupp { get; set; }
        public string  AcVatcodeReceive { get; set; }
    }
}
