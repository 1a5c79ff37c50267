/*
 * A named table's column layout, with its data kept as one string.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.Tables
{
    public class TableData
    {
        public string TableName { get; set; }
        public List<Column> Columns { get; set; }
        public string DatatableData { get; set; }
    }
}
