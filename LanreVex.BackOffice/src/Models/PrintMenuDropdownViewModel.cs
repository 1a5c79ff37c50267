/*
 * Feeds a print dropdown menu with its settings list, button group, print type and the id of its
 * button.
 */
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class PrintMenuDropdownViewModel
    {
        public List<string> PrintSettings { get; set; }
        public FormButtonPrintGroup PrintButtonGroup { get; set; }
        public string PrintType { get; set; }
        public string PrintButtonId { get; set; }
    }
}
