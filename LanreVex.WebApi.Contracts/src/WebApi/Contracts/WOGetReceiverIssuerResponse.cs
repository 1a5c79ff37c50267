/*
 * Result of resolving the receiver and issuer for a work order, together with the document fields
 * and an error text.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class WOGetReceiverIssuerResponse
    {
        public string Receiver { get; set; }
        public string Issuer { get; set; }

        //Documentı oluşturmak için gerekli bilgiler
        public string DocType { get; set; }
        public string SetOf { get; set; }
        public string SetOfItem { get; set; }
        public string Type { get; set; }
        public string Ident { get; set; }
        public string Status { get; set; }
        public string AutoInvoSerialNo { get; set; }

        //Hatalı durum
        public string Error { get; set; }
    }
}
