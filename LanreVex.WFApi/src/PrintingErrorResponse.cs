/*
 * Printing outcome: output bytes with a content type, an AcKey, error text, two structured
 * PrintingError objects, an optional e-invoice response and LPFR settings.
 */
using System.Collections.Generic;

namespace LanreVex.WFApi.Contracts
{
    public class PrintingErrorResponse
    {
        public byte[] Stream { get; set; }
        public string AcKey { get; set; }
        public string ContentType { get; set; }
        public string Error { get; set; }
        public string Extended { get; set; }
        public PrintingError PrintingError { get; set; }
        public PrintingError ExtendedError { get; set; }
        public SendEInvoiceResponse SendEInvoiceResponse { get; set; }
        /// <summary>
        /// The LPFR flag goes with its JSON and two server strings.
        /// </summary>
        public bool LPFR { get; set; }
        public string LPFRJson { get; set; }
        public string LPFRServer { get; set; }
        public string LPFRCheckServer { get; set; }        
    }

    /// <summary>
    /// PrintingError carries dialog-style data: a title, message, buttons, result codes and a
    /// checksum.
    /// </summary>
    public class PrintingError
    {
        public string Error { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public List<string> Buttons { get; set; }
        public List<int> Results { get; set; }
        public string Checksum { get; set; }
    }
}
