/*
 * Saved layout of one table column: its id, position, visibility and width.
 */
using System.ComponentModel.DataAnnotations;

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
