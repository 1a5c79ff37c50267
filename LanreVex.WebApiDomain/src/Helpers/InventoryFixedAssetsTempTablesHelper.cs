/*
 * Creates session temp tables for fixed-asset imports and fills them from semicolon-separated text
 * rows. Each Import method creates its table and then inserts the rows through
 * PopulateImportDataTable, all via ExecCmd on the same connection. Because ExecCmd leaves the
 * connection open, the # table created first is still there for the inserts and for any later
 * command on that connection.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Helpers
{
    public class InventoryFixedAssetsTempTablesHelper
    {
        public static bool CreateTempTableFAInventLoc(System.Data.Common.DbConnection conn, string tempTableName)
        {
            // Unlike the import tables, acInventNum here is NOT NULL with an empty-string default,
            // and acInventNum is indexed on #lDE_FAInventLoc.
            string cmd = $@"
                    create table {tempTableName}
                    (
                    acInventNum varchar(16) collate DATABASE_DEFAULT NOT NULL DEFAULT (''),
                    acName varchar(50) collate DATABASE_DEFAULT NULL,
                    acLocID varchar(32) collate DATABASE_DEFAULT NULL);

                    CREATE INDEX kDE_FAInventLoc ON #lDE_FAInventLoc(acInventNum);
                ";
            return InventoryFixedAssetsCmdHelper.ExecCmd(conn, cmd);
        }

        public static bool ImportOldFA(System.Data.Common.DbConnection conn, List<string> rows)
        {
            string tempTableName = "#lDE_FAImportOldFA";
            CreateTempTableImportOldFA(conn, tempTableName);
            // The column order sets which ';'-separated field goes where: first field to
            // acInventNum, second to acName, third to acLocID.
            return PopulateImportDataTable(conn, tempTableName, rows, new List<string> { "acInventNum", "acName", "acLocID" });
        }

        public static bool ImportNewLocations(System.Data.Common.DbConnection conn, List<string> rows)
        {
            string tempTableName = "#lDE_FAImportNewLoc";
            CreateTempTableImportNewLoc(conn, tempTableName);
            // Location rows are read as id first, then name.
            return PopulateImportDataTable(conn, tempTableName, rows, new List<string> { "acLocID", "acName" });
        }

        public static bool ImportNewFA(System.Data.Common.DbConnection conn, List<string> rows)
        {
            string tempTableName = "#lDE_FAImportNewFA";
            CreateTempTableImportNewFA(conn, tempTableName);
            return PopulateImportDataTable(conn, tempTableName, rows, new List<string> { "acInventNum", "acName", "acLocID" });
        }

        public static bool CreateTempTableImportOldFA(System.Data.Common.DbConnection conn, string tempTableName)
        {
            string cmd = $@"
                    create table {tempTableName}
                    (
                    acInventNum varchar(16) collate DATABASE_DEFAULT NULL,
                    acName varchar(50) collate DATABASE_DEFAULT NULL,
                    acLocID varchar(32) collate DATABASE_DEFAULT NULL);
                ";
            return InventoryFixedAssetsCmdHelper.ExecCmd(conn, cmd);
        }

        public static bool CreateTempTableImportNewLoc(System.Data.Common.DbConnection conn, string tempTableName)
        {
            string cmd = $@"
                    create table {tempTableName}
                    (
                    acLocID varchar(32) collate DATABASE_DEFAULT NULL,
                    acName varchar(40) collate DATABASE_DEFAULT NULL);
                ";
            return InventoryFixedAssetsCmdHelper.ExecCmd(conn, cmd);
        }

        public static bool CreateTempTableImportNewFA(System.Data.Common.DbConnection conn, string tempTableName)
        {
            string cmd = $@"
                    create table {tempTableName}
                    (
                    acInventNum varchar(16) collate DATABASE_DEFAULT NULL,
                    acName varchar(50) collate DATABASE_DEFAULT NULL,
                    acLocID varchar(32) collate DATABASE_DEFAULT NULL);
                ";
            return InventoryFixedAssetsCmdHelper.ExecCmd(conn, cmd);
        }

        public static bool PopulateImportDataTable(System.Data.Common.DbConnection conn, string tmpTable, List<string> rows, List<string> columns)
        {
            // A null list returns false before any insert; an empty list returns true with nothing
            // inserted.
            if (rows == null)
            {
                return false;
            }

            string columnNames = string.Join(", ", columns);
            for (int i = 0; i < rows.Count; i++)
            {
                // Field j goes to columns[j]. The INSERT names every column, while VALUES has one
                // parameter per field, so a row needs exactly as many fields as there are columns.
                string[] items = rows[i].Split(";");
                var cmdParams = new Dictionary<string, object>();

                for (int j = 0; j < items.Length; j++)
                {
                    string row = items[j];
                    string columnName = columns[j];
                    // Parameter names capitalise the column's first letter: acInventNum becomes
                    // @AcInventNum.
                    columnName = $"{columnName[0].ToString().ToUpper()}{columnName.Substring(1)}";

                    cmdParams.Add($"@{columnName}", row);
                }

                // One parameterised INSERT runs per row, in list order.
                InventoryFixedAssetsCmdHelper.ExecCmd(conn, $@"
                    INSERT INTO {tmpTable} ({columnNames}) 
                    VALUES ({string.Join(",", cmdParams.Keys)})
                ", cmdParams);
            }

            return true;
        }
    }
}
