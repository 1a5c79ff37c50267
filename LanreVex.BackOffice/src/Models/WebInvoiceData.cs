using System;
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
    /// <summary>An invoice as sent to the WebApi from the create forms; the key and the note come formatted and decoded.</summary>
    public class WebInvoiceCreateData
    {
        public string AcKey { get; set; }
        public bool CanFiscalize { get; set; }
        public string Note { get; set; }
    }

    /// <summary>An invoice as sent to the WebApi from the edit forms.</summary>
    public class WebInvoiceUpdateData
    {
        public string AcKey { get; set; }
        public string Note { get; set; }
        public int DateDue { get; set; }
    }

    /// <summary>The WebApi's answer to a new invoice, with the formatted key.</summary>
    public class WebInvoiceCreateDataResponse
    {
        public string AcKey { get; set; }
    }

    /// <summary>The WebApi's answer to an invoice update, with the formatted key.</summary>
    public class WebInvoiceUpdateResponseData
    {
        public string AcKey { get; set; }
    }

    /// <summary>A transfer as sent to the WebApi.</summary>
    public class WebMoveData
    {
        public string Note { get; set; }
    }

    /// <summary>A transfer update as sent to the WebApi.</summary>
    public class WebMoveUpdateData
    {
        public string Note { get; set; }
    }

    /// <summary>A move as the DNER invoice print reads it.</summary>
    public class PaInvoiceDner
    {
        public string AcKey { get; set; }
        public string SubjectAddress { get; set; }
        public string SubjectCode { get; set; }
        public string SubjectName { get; set; }
        public decimal MdDisc { get; set; }
    }

    /// <summary>An invoice as its print reads it.</summary>
    public class InvoiceData
    {
        public string AcKey { get; set; }
        public List<PaMoveItemExciseOut> AcExciseItems { get; set; }
        public string AcSupplierJIB { get; set; }
        public string AcCorrectionKey { get; set; }
        public string AcPaymentType { get; set; }
    }

    /// <summary>An invoice item as its print reads it.</summary>
    public class PaMoveItemViewModel
    {
        public decimal PriceForValue { get; set; }
    }

    /// <summary>An invoice's payment method as first chosen.</summary>
    public class InitialPaymentMethodViewModel
    {
        public string InitialMethodName { get; set; }
    }

    /// <summary>An invoice's payment method as fiscalized.</summary>
    public class FiscalPaymentMethodViewModel
    {
        public string FiscalMethodName { get; set; }
    }

    /// <summary>A move as the Moldovan invoice print reads it.</summary>
    public class PaMoveMoldova
    {
        public decimal AdvancePaymentValue { get; set; }
        public string IssuerId { get; set; }
        public string IssuerName { get; set; }
        public DateTime? DateVAT { get; set; }
        public decimal DiscountPercent { get; set; }
        public string IssuerLocation { get; set; }
        public List<PaConnectionData> PAConnections { get; set; }
    }

    /// <summary>A move as the invoice overview lists it, its dates, key and price as text.</summary>
    public class PaMoveOverviewInvoice
    {
        public string DateText { get; set; }
        public string ExpectedDeliveryDateText { get; set; }
        public string AcKeyText { get; set; }
        public bool FiscalStatus { get; set; }
        public string IssuerName { get; set; }
        public string ThirdPartyId { get; set; }
        public string ThirdPartyName { get; set; }
        public string ReceiverId { get; set; }
        public string ReceiverName { get; set; }
        public bool HasOriginalInvoice { get; set; }
        public string PriceText { get; set; }
        public string Status { get; set; }
    }

    /// <summary>An invoice that can be cancelled, its date as text.</summary>
    public class PaCancelInvoiceDataModel
    {
        public string AdDateText { get; set; }
        public string ReceiverName { get; set; }
        public string IssuerName { get; set; }
        public string ConsigneeName { get; set; }
    }

    /// <summary>A row of the sales journal.</summary>
    public class SalesJournalRow
    {
        public string AcKey { get; set; }
        public string Date { get; set; }
        public string Receiver { get; set; }
        public string Order { get; set; }
        public DateTime? OrderDate { get; set; }
        public string OrderForm { get; set; }
        public DateTime? OrderFormDate { get; set; }
        public decimal PriceVat { get; set; }
        public decimal Price { get; set; }
        public string Clerk { get; set; }
    }
}
