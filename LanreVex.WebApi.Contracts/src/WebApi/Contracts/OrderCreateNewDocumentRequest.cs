/*
 * Request to create a new document from an order. It names the source key, the target document
 * type and the order types. It carries creation, invoice and tax dates, flags for filling subject
 * and account data and for confirming transferred documents, and the chosen idents.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace LanreVex.WebApi.Contracts
{    
    public class OrderCreateNewDocumentRequest
    {
        public string DocumentAcKey { get; set; }
        public string DocType { get; set; }
        public string OrderType { get; set; }
        public string OrderDocType { get; set; }
        /// <summary>
        /// These three dates are non-nullable, so an unset one defaults to DateTime.MinValue.
        /// </summary>
        public DateTime CreateDate { get; set; }
        public DateTime InvoiceDate { get; set; }
        public DateTime TaxDate { get; set; }
        public bool FillSubject { get; set; }
        public bool FillAccountDataFromSubject { get; set; }
        public bool ConfirmTransferedDocuments { get; set; }
        /// <summary>
        /// The JSON string and the int list are separate properties, and nothing here keeps them in
        /// step.
        /// </summary>
        public string SelectedIdentsJsonString { get; set; }
        public List<int> SelectedIdents { get; set; }
    }
}
