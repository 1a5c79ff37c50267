/*
 * Reads every sheet of an Excel workbook through the ACE OLE DB provider into a DataSet, with one
 * DataTable per sheet named by the sheet's TABLE_NAME. Both public load methods go through the
 * private LoadData, and the sample variant caps the rows per sheet. The schema table from the most
 * recent load is kept in a field.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Web;

namespace LanreVex_Data.Data
{
    public class DataProviderExcel : LanreVex_Data.Data.DataImport.IDataImportProvider
    {
        private DataTable _schema;

        public DataSourceType DataSourceType => DataSourceType.ExcelXLSX;

        public bool IsFileType(string filename)
        {
            foreach (var supported in GetSupportedFileTypes())
            {
                // Extensions compare case-insensitively, so "Book.XLSX" matches, while a name
                // without an extension gives "" and no match.
                if (Path.GetExtension(filename).ToLower() == supported.ToLower())
                    return true;
            }
            return false;
        }

        public string[] GetSupportedFileTypes()
        {
            return new string[] { ".xls", ".xlsx" };
        }

        public DataSet LoadData(string fileName)
        {
            return LoadData(fileName, 0);
        }

        public DataSet LoadSampleData(string fileName, int maxResultPerPage)
        {
            return LoadData(fileName, maxResultPerPage);
        }

        private DataSet LoadData(string fileName, int maxResultPerPage)
        {
            DataSet ds = new DataSet();
            // HDR=YES takes the first row as column names, and IMEX=1 reads mixed-type columns as
            // text.
            using (OleDbConnection con = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + fileName + ";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\""))
            {
                con.Open();

                this._schema = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                if (this._schema == null)
                {
                    throw new Exception("Excel document contains no sheets.");
                }

                foreach (DataRow r in this._schema.Rows)
                {
                    string sheet = r["TABLE_NAME"].ToString();
                    string sql = "SELECT * FROM [" + sheet + "]";
                    // Zero or below means no limit; with 50 the query becomes "SELECT TOP 50 *
                    // FROM [sheet]".
                    if (maxResultPerPage > 0)
                    {
                        sql = "SELECT TOP " + maxResultPerPage.ToString() + " * FROM [" + sheet + "]";
                    }
                    using (OleDbCommand command = new OleDbCommand(sql, con))
                    {
                        using (OleDbDataAdapter adapter = new OleDbDataAdapter())
                        {
                            adapter.SelectCommand = command;
                            adapter.Fill(ds, sheet);
                        }
                    }
                }

                // Reached when the schema table exists but lists no sheets, since then no table is
                // filled.
                if (ds.Tables.Count == 0)
                {
                    throw new Exception("No sheets found in excel file.");
                }

                con.Close();
            }

            return ds;
        }
    }
}
