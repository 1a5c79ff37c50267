/*
 * Pairs a list of print setting strings with a FormButtonGroup for a print dropdown.
 */
using System.Collections.Generic;
using LanreVex.BackOffice.Models;

namespace LanreVex.BackOffice.Models
{
    public class PrintDropdownViewModel
    {
        public List<string> PrintSettings { get; set; }
        public FormButtonGroup PrintButtonGroup { get; set; }
    }
}
