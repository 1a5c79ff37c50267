/*
 * One grid column's name and whether it is shown.
 */
namespace SELTATIX.Exports.Models
{
    public class ExportUserGridSettings
    {
        public string ColumnName { get; set; }
        public bool IsVisible { get; set; }
    }
}
