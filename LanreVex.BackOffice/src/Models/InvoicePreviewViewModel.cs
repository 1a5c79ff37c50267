/*
 * Preview data: document type, clerk number, AcKey and a list of preview URLs with display names.
 */
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class InvoicePreviewViewModel
    {
        public string DocType { get; set; }
        public int Clerk { get; set; }
        public string AcKey { get; set; }
        public List<PreviewOption> PreviewOptions { get; set; }
    }
}
