using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Paid amounts for a document from the cash register and from advance payments.
    /// </summary>
    public class CashRegCalcPayedResponse
    {
        public decimal ForPay { get; set; }
        public decimal PaidCashReg { get; set; }
        public decimal PaidAndCredited { get; set; }
        public decimal PaidAvans { get; set; }
        public decimal CreditedAvans { get; set; }
    }

    /// <summary>
    /// Request to create a cash register document from a move; LeftToPay and ToPay are the amounts
    /// still open and to be paid now.
    /// </summary>
    public class CashRegCreFromMoveRequest
    {
        public string AcKey { get; set; }

        public string DocTypeCR { get; set; }

        public string Type { get; set; }

        public string PaymentType { get; set; }

        public string Name { get; set; }

        public string CurrencyCashReg { get; set; }

        public System.DateTime Date { get; set; }

        public string Instalments { get; set; }

        public string RatesType { get; set; }

        public decimal LeftToPay { get; set; }

        public decimal ToPay { get; set; }
    }

    /// <summary>
    /// Link between two documents, with fiscal result fields.
    /// </summary>
    public class PaConnectionData
    {
        public string Ackey { get; set; }

        public string AckeyView { get; set; }

        public string Aclnkkey { get; set; }

        public string AclnkkeyView { get; set; }

        public string Acvalue { get; set; }

        public string OrderType { get; set; }

        public string Type { get; set; }

        public string FiscError { get; set; }

        public bool Success { get; set; }

        /// <summary>
        /// The LPFR fields carry the fiscal request and the servers used for it.
        /// </summary>
        public bool LPFR { get; set; }

        public string LPFRJson { get; set; }

        public string LPFRServer { get; set; }

        public string LPFRCheckServer { get; set; }

        public System.Nullable<System.DateTime> Date { get; set; }

        public DocumentType DocTypeNavigation { get; set; }
        
        /// <summary>
        /// The linked document (for order connections, the order) and its linked lines.
        /// </summary>
        public string DocumentAcKey { get; set; }

        public List<PaConnectionDataItem> Items { get; set; }
    }

    /// <summary>
    /// A linked line of a connection: its document key and number, its table and GUID (by which
    /// its text attachments are found), its serial numbers and text attachments.
    /// </summary>
    public class PaConnectionDataItem
    {
        public string AcKey { get; set; }

        public int AnNo { get; set; }

        public string ItemTable { get; set; }

        public System.Guid? ItemGuid { get; set; }

        public List<OrderItemSerialNo> SerialNumbers { get; set; }

        public List<DocumentAttachment> TxtAttachments { get; set; }
    }

    /// <summary>
    /// A text attachment of a document or of its line.
    /// </summary>
    public class DocumentAttachment
    {
        public string AcName { get; set; }

        public string AcText { get; set; }
    }

    /// <summary>
    /// Serial-number tracking of an item line; NONE: the line has no serial numbers.
    /// </summary>
    public enum SerialNo
    {
        NONE = 0
    }
    
}
