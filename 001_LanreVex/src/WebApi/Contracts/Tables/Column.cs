/*
 * Layout settings for one table column: id, position, hidden flag and width.
 */
namespace LanreVex.WebApi.Contracts.Tables
{
    public class Column
    {
        public string Id { get; set; }
        public int Position { get; set; }
        public bool IsHidden { get; set; }
        public int Width { get; set; }
    }
}
