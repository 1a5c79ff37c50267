/*
 * Carries the options for creating one document from an order: a key and type strings, three
 * non-nullable dates that stay DateTime.MinValue when unset, and three boolean switches that
 * default to false.
 */
using LanreVex.WebApi.Contracts.Enums;
using System;

namespace LanreVex.BackOffice.Models
{
    public class OrderCreateDocumentModel
    {
        public string DocumentAcKey { get; set; }
        public string DocType { get; set; }
        public string OrderType { get; set; }
        public string OrderDocType { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime InvoiceDate { get; set; }
        public DateTime TaxDate { get; set; }
        public bool FillSubject { get; set; }
        public bool FillAccountDataFromSubject { get; set; }
        public bool ConfirmTransferedDocuments { get; set; }
    }
}
