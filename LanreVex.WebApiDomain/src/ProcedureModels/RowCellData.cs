/*
 * Pairs a column name and a data-type string with an untyped object value.
 */
namespace LanreVex.WebApiDomain.ProcedureModels
{
    public class RowCellData
    {
        public string Column { get; set; }
        public string DataType { get; set; }
        public object Value { get; set; }
    }
}
