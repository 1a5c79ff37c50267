/*
 * Describes a print result that may carry rendered bytes with their content type, error text, two
 * nested dialog errors of one shared shape, a nested e-invoice send result, the LPFR flag and
 * three LPFR strings. PassPrintingError shares Error, Title, Message, Buttons, Results and
 * Checksum with CreateAttachmentError and adds DialogResponse.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class PaasPrintingErrorResponse
    {
        public byte[] Stream { get; set; }

        public string AcKey { get; set; }

        public string ContentType { get; set; }

        public string Error { get; set; }

        public string Extended { get; set; }

        public PassPrintingError PrintingError { get; set; }

        public PassPrintingError ExtendedError { get; set; }

        public PaasSendEInvoiceResponse SendEInvoiceResponse { get; set; }

        public bool LPFR { get; set; }

        public string LPFRJson { get; set; }

        public string LPFRServer { get; set; }

        public string LPFRCheckServer { get; set; }
    }

    public class PassPrintingError
    {
        public string Error { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }

        public List<string> Buttons { get; set; }

        public List<int> Results { get; set; }

        public string Checksum { get; set; }

        public string DialogResponse { get; set; }
    }
}
