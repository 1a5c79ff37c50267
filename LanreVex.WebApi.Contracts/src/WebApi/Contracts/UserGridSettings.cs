/*
 * A per-user column setting for a named form grid: whether the column is visible, plus a
 * translation text.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class UserGridSettings
    {
        public int UserId { get; set; }
        public string FormGridName { get; set; }
        public string ColumnName { get; set; }
        public bool IsVisible { get; set; }
        public string Translation { get; set; }
    }
}
