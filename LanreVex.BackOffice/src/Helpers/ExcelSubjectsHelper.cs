/*
 * Reads business subject rows from the first worksheet of an Excel file through OLE DB and turns
 * each row into an ExcelImportSubjectData. It follows the same steps as the product import: the
 * connection string comes from the ExcelProvider setting, the sheet is chosen from the schema
 * table list, a SELECT * fills a DataTable, and rows are mapped by position. Here every cell is
 * trimmed, 24 columns (0 through 23) are read, and columns 5 and 6 change meaning with the current
 * user's localization.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.OleDb;

namespace LanreVex.BackOffice.Helpers
{
    internal static class ExcelSubjectsHelper
    {
        public static IEnumerable<ExcelImportSubjectData> GetImportSubjectsDataFromExcelFile(string fullExcelFileName)
        {
            string sheetName = null;
            DataTable excelSheets = null;
            // The ExcelProvider setting is formatted with the file path at {0}.
            string connectionString = string.Format(ConfigurationManager.AppSettings.Get("ExcelProvider"), fullExcelFileName);
            DataTable sheetParsedData = new DataTable();
            List<ExcelImportSubjectData> result = new List<ExcelImportSubjectData>();

            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    using (excelSheets = conn.GetSchema("Tables"))
                    {
                        // Only worksheet tables (names ending in '$') are taken, and the first one
                        // the schema lists is used.
                        foreach (DataRow sheetRow in excelSheets.Rows)
                        {
                            string tableName = sheetRow["TABLE_NAME"].ToString();
                            // Names ending in "$'" are accepted too, so a quoted sheet name also
                            // matches.
                            if (tableName.EndsWith("$") || tableName.EndsWith("$'"))
                            {
                                sheetName = tableName;
                                break;
                            }
                        }

                        excelSheets.Clear();
                    }

                    // When no worksheet is found, nothing is filled and an empty list comes back.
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
                    // Close runs in finally, so the connection is shut even when Fill throws; the
                    // exception still reaches the caller.
                    conn.Close();
                }
            }

            if (sheetParsedData == null)
                return null;

            int index = 1;
            foreach (DataRow dr in sheetParsedData.Rows)
            {
                bool isEmpty = false;
                // isEmpty becomes true at the first cell with a non-null, non-DBNull value, so
                // here it means the row has data.
                foreach (object value in dr.ItemArray)
                {
                    if (value != null && value != DBNull.Value)
                    {
                        isEmpty = true;
                        break;
                    }
                }
                // The first row with no values at all ends the import; rows below it are never
                // read.
                if (!isEmpty)
                {
                    return result;
                }

                // Both pairs start empty because only one of them is filled from columns 5 and 6
                // below.
                string acVatCodePrefix = string.Empty;
                string acCode = string.Empty;

                string acPincodePrefix = string.Empty;
                string acPin = string.Empty;

                // Trimming removes padding around values, and a DBNull cell becomes an empty
                // string. Reading by position needs at least 24 columns or the indexer throws.
                string acSubject = dr[0].ToString().Trim();
                string acName2 = dr[1].ToString().Trim();
                string acName3 = dr[2].ToString().Trim();
                string acSKIS = dr[3].ToString().Trim();
                string acActivityCode = dr[4].ToString().Trim();

                // For a non-Cyrillic user, columns 5 and 6 hold the VAT prefix and code. For a
                // Cyrillic user, the same columns hold the pincode prefix and pin, and the other
                // pair stays empty. For example, a Cyrillic user's row fills AcPin from column 6
                // and leaves AcCode as "".
                if (CurrentUser.Localization != SELTATIX.Contracts.Enums.Localization.Code.Cyrillic)
                {
                    acVatCodePrefix = dr[5].ToString().Trim();
                    acCode = dr[6].ToString().Trim();
                }
                else
                {
                    acPincodePrefix = dr[5].ToString().Trim();
                    acPin = dr[6].ToString().Trim();
                }
             
                string acRegNo = dr[7].ToString().Trim();
                
                string acIbanprefix = dr[8].ToString().Trim();
                string acSwiftcode = dr[9].ToString().Trim();
                string acBuyer = dr[10].ToString().Trim();
                string acSupplier = dr[11].ToString().Trim();
                string acBank = dr[12].ToString().Trim();
                string acMunicipality = dr[13].ToString().Trim();
                string acWarehouse = dr[14].ToString().Trim();
                string acDept = dr[15].ToString().Trim();
                string acAddress = dr[16].ToString().Trim();
                string acCountry = dr[17].ToString().Trim();
                string acPost = dr[18].ToString().Trim();
                string acPhone = dr[19].ToString().Trim();
                string acFax = dr[20].ToString().Trim();
                string acXmldocType = dr[21].ToString().Trim();
                string acWayOfSale = dr[22].ToString().Trim();
                string acSuppSaleMet = dr[23].ToString().Trim();

                // Every field stays a string; unlike the product import, no numeric conversion
                // happens.
                result.Add(new ExcelImportSubjectData
                {
                    Id = index++,
                    AcSubject = acSubject,
                    AcName2 = acName2,
                    AcName3 = acName3,
                    AcSKIS = acSKIS,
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

            return result;
        }
    }

    /// <summary>
    /// One imported subject row; Id is its 1-based position. For a given user, only one of the VAT
    /// pair and the pincode pair holds values.
    /// </summary>
    class ExcelImportSubjectData
    {
        public int Id { get; set; }
        public string AcSubject { get; set; }
        public string AcName2 { get; set; }
        public string AcName3 { get; set; }
        public string AcSKIS { get; set; }
        public string AcActivityCode { get; set; }
        public string AcVatCodePrefix { get; set; }
        public string AcCode { get; set; }
        public string AcRegNo { get; set; }
        public string AcIbanprefix { get; set; }
        public string AcSwiftcode { get; set; }
        public string AcBuyer { get; set; }
        public string AcSupplier { get; set; }
        public string AcBank { get; set; }
        public string AcMunicipality { get; set; }
        public string AcWarehouse { get; set; }
        public string AcDept { get; set; }
        public string AcAddress { get; set; }
        public string AcCountry { get; set; }
        public string AcPost { get; set; }
        public string AcPhone { get; set; }
        public string AcFax { get; set; }
        public string AcXmldocType { get; set; }
        public string AcWayOfSale { get; set; }
        public string AcSuppSaleMet { get; set; }
        public string AcPincodePrefix { get; set; }
        public string AcPin { get; set; }
    }


}
