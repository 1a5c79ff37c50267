/*
 * Configures a combined input and dropdown control with its element ids, classes, numeric step,
 * disabled flag and dropdown items.
 */
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class InputWithSelectModel
    {
        public string Id { get; set; }
        public string SelectId { get; set; }
        public string InputClass { get; set; }
        public string SelectClass { get; set; }
        public int Step { get; set; }
        public bool IsDisabled { get; set; }
        public List<DropdownModel> Items { get; set; }
    }
}
