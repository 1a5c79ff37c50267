/*
 * Result of fiscalizing an invoice. It carries the saved document's identifiers, the fiscal
 * control codes, success and error state, settings for either a fiscal printer or the LPFR path,
 * and per-item creation results. FiscalPrinterMediaRequest nests an array of
 * FiscalPrinterMediaResponse, so a request holds the responses it received next to its own media
 * name and content.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class InvoiceFiscalizationResponse
    {
        public int Qid { get; set; }
        public string Dll { get; set; }
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string Reference { get; set; }
        public string FiscControlCode { get; set; }
        public string FiscRetControlCode { get; set; }
        public bool Success { get; set; }
        /// <summary>
        /// Separate from Success, and nothing here ties the two booleans together.
        /// </summary>
        public bool HasIdentCreateErrors { get; set; }
        /// <summary>
        /// Errors is a list while Warnings is one string, so several errors can come back but only
        /// a single warning text.
        /// </summary>
        public List<string> Errors { get; set; }
        public string Warnings { get; set; }
        public bool IgnoreError { get; set; }
        public bool FiscalPrinter { get; set; }
        public bool LPFR { get; set; }
        public string LPFRJson { get; set; }
        public string LPFRServer { get; set; }
        public string LPFRCheckServer { get; set; }
        public string LPFRTaxServer { get; set; }
        /// <summary>
        /// Decimal, so a fractional timeout can be sent.
        /// </summary>
        public decimal Timeout { get; set; }
        public string Protocol { get; set; }
        public string FiscStatus { get; set; }

        public FiscalPrinterMediaResponse[] MediaResponses { get; set; }
        public FiscalPrinterMediaRequest[] MediaRequests { get; set; }
        public List<InvoiceItemCreateDataResponse> ItemsCreateResponse { get; set; }
    }

    public class FiscalPrinterMediaResponse
    {
        public string MediaName { get; set; }
        public string ErrorDescription { get; set; }
        public string MediaContent { get; set; }
    }

    public class FiscalPrinterMediaRequest
    {
        public FiscalPrinterMediaResponse[] MediaResponses { get; set; }
        public bool EraseAtEnd { get; set; }
        public string MediaContent { get; set; }
        public string MediaName { get; set; }
    }
}
