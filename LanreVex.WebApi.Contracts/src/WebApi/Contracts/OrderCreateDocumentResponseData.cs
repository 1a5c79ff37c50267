/*
 * Result of creating a document from an order. It gives the document's key and display key,
 * DtType, success flag, error and status text, a price, a URL and a list of PaTransferStatistic
 * items.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


namespace LanreVex.WebApi.Contracts
{    
    public class OrderCreateDocumentResponseData
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string DtType { get; set; }
        public bool Success { get; set; }
        public string Error { get; set; }
        public string Status { get; set; }
        public decimal Price { get; set; }
        public string Url { get; set; }
        public List<PaTransferStatistic> Items { get; set; }
    }
}
