/*
 * Saved state of a named table: typed column layouts plus the table's data as one raw string.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.Tables
{
    public class TableData
    {
        public string TableName { get; set; }
        public List<Column> Columns { get; set; }
        public string DatatableData { get; set; }
    }
}
