/*
 * Two string lists, invoices and errors, neither of which is initialized here.
 */
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class FiscalizationResultViewModel
    {
        public List<string> Invoices { get; set; }
        public List<string> Errors { get; set; }
    }
}
