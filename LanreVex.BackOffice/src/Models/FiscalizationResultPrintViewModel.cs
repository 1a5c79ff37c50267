/*
 * Data for a printed fiscalization result list. It has header fields (keys, ident and document
 * type filters, print time, company and user) and a list of PrintFiscalizeDocuments rows.
 */
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class FiscalizationResultPrintViewModel
    {
        public List<PrintFiscalizeDocuments> ListOfDocuments { get; set; }
        public string AcKeys { get; set; }
        public string FilterIdent { get; set; }
        public string FilterDocType { get; set; }
        public DateTime TimeOfPrintin { get; set; }
        public string CompanyName { get; set; }
        public string User { get; set; }
    }

    /// <summary>
    /// One printed row. Document date and attempt count are nullable, so missing values stay null
    /// instead of appearing as zero.
    /// </summary>
    public class PrintFiscalizeDocuments
    {
        public string AcKey { get; set; }
        public string DocumentType { get; set; }
        public string DocumentNumber { get; set; }
        public string Partner { get; set; }
        public DateTime? DateOfDocument { get; set; }
        public string Status { get; set; }
        public int? NumberOfUnsuccessfulyAttempts { get; set; }
        public decimal TotalGross { get; set; }
    }
}
