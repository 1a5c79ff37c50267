using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Per-document result of a batch print, keyed by document key.
    /// </summary>
    public class PrintMultipleResponse
    {
        public string AcKey { get; set; }

        public string FiscStatus { get; set; }


    }
    /// <summary>
    /// Selection and options for printing many documents at once. Documents can be chosen by a key
    /// range, by a key list, or by the optional filters below.
    /// </summary>
    public class PrintMultipleRequest
    {
        public string FormName { get; set; } //AcDefPrintForm     
        public string ReportType { get; set; } //AncnQId

        public string OrderBy { get; set; }

        /// <summary>
        /// Values are as follows: 
        /// 1. All (default): If no status is given (empty string) then all documents will be displayed, regardless of their status.
        /// 2. Printed status: Determines which documents will be displayed according to the desired status, i.e. which status the document needs to have in order to be displayed. Available options are: "0" – means ‘not printed’, "1" –‘printed’, "2" –‘unidentified’.
        ///   </summary>
        public string Status { get; set; }

        /// <summary>
        /// If only one document type needs to be displayed, then send AcSubTypeKey (VMF) . If multiple document types need to be displayed, then the AcSetOfBook field needs to be populated (VPAC).
        ///  </summary>
        public string DocType { get; set; }
        /// <summary>
        /// Bounds a range of document keys, while AcKeys carries an explicit set.
        /// </summary>
        public string AcKeyFrom { get; set; }
        public string AcKeyTo { get; set; }

        public string AcKeys { get; set; }

        /// <summary>
        /// OPTIONAL: Warehouse from which the documents will be displayed
        /// </summary>
        public string Warehouse { get; set; } //AcWarehouse

        /// <summary>
        /// OPTIONAL: Buyer's internal key - the documents of these buyer will be displayed
        /// </summary>
        public string Buyer { get; set; } //AcBuyer

        public string Recipient { get; set; } //AcRecipient

        /// <summary>
        /// OPTIONAL: Returns only those documents from which a link with a defined document exists
        ///  </summary>
        public string Document { get; set; }//AcDocLinks

        /// <summary>
        /// OPTIONAL: Referrent’s (entrepreneur’s) internal code - the documents of this entrepreneur will be displayed.
        /// </summary>


        public int? Referent { get; set; } // AnReferent

        /// <summary>
        /// OPTIONAL: Clerk's internal code – the documents of this referent will be displayed.
        ///  </summary>


        public int? Clerk { get; set; } // AnClerk

        /// <summary>
        /// OPTIONAL: Key to type of delivery
        /// </summary>

        public string DeliveryType { get; set; }//AcConsignTypeKey


        /// <summary>
        /// OPTIONAL: Type of payment – payment through FD or payment through clerk
        /// </summary>

        public string PaymentMethod { get; set; }//AcSetPayType



        public string DefaultPrint { get; set; }

        public string SendEInvoiceType { get; set; } //AcSendEInvoiceObject

        /// <summary>
        /// A plain bool, so it defaults to false and fiscalization happens only when it is sent as
        /// true.
        /// </summary>
        public bool Fiscalize { get; set; } //AnFiscalize



        /// <summary>
        /// OPTIONAL: The dates can be forwarded for a document in order to determine the selection of documents according to defined date documents
        /// </summary>

        public DateTime? DeliveryNoteFrom { get; set; }

        /// <summary>
        /// Each date filter is a From/To pair, and either end may be null.
        /// </summary>
        public DateTime? DeliveryNoteTo { get; set; }


        public DateTime? VATDateFrom { get; set; }//AdDateOption3From

        public DateTime? VATDateTo { get; set; }



        public DateTime? BillDateFrom { get; set; }//AdDateOption2From

        public DateTime? BillDateTo { get; set; }





        public DateTime? DueDateFrom { get; set; }//AdDateOption4From

        public DateTime? DueDateTo { get; set; }

        /// <summary>
        /// Checksum is required for the integrity of the data. If the document has been changed from the time that it was displayed to the time of printing, an error will be returned.
        /// </summary>



        public string Checksum { get; set; }



        public string DialogResult { get; set; }



    }



}
