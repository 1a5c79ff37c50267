using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    /// <summary>
    /// One page of rows in the shape the DataTables grid reads: draw echoes the request's counter.
    /// </summary>
    public class DataTablesResponse<T>
    {
        public IEnumerable<T> data { get; set; }
        public int draw { get; set; }
        public int recordsFiltered { get; set; }
        public int recordsTotal { get; set; }
        public object prop { get; set; }
    }
}
