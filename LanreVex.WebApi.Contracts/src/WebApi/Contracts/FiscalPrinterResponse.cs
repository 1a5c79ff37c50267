/*
 * Reply from a fiscal printer step. It carries the Dll name, a success flag, a list of errors,
 * warnings text, a decimal Timeout and the document type. It also holds two arrays, one of media
 * responses and one of media requests.
 */
namespace LanreVex.WebApi.Contracts
{
    using System.Xml.Serialization;
    using System.Collections.Generic;

    public class FiscalPrinterResponse
    {
        public string Dll { get; set; }

        public bool Success { get; set; }

        public List<string> Errors { get; set; }

        public string Warnings { get; set; }

        public decimal Timeout { get; set; }

        public string DocType { get; set; }

        public FiscalPrinterMediaResponse[] MediaResponses { get; set; }

        public FiscalPrinterMediaRequest[] MediaRequests { get; set; }
    }
}
