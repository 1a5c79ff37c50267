/*
 * View model with a document type, a machine name and a DateTime range; dates that are never set
 * stay at DateTime.MinValue.
 */
using System;

namespace LanreVex.BackOffice.Models.FiscalPrinter
{
    public class FiscalPrinterPReportViewModel
    {
        public string DocType { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public string MachineName { get; set; }
    }
}
