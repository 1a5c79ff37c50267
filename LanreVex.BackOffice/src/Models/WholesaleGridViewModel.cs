/*
 * Row shape for a wholesale document list, with receiver and third-party names, amounts, dates,
 * status, currency, fiscal flags and a nullable document type taken from the TypeOfDocument enum.
 */
using SELTATIX.Contracts.Enums;
using System;

namespace LanreVex.BackOffice.Models
{
    public class WholesaleGridViewModel
    {
        public string AcKey { get; set; }

        public string AcKeyDisplay { get; set; }

        public string Receiver { get; set; }

        public string ReceiverName { get; set; }

        public string ThirdPartyId { get; set; }

        public string ThirdPartyName { get; set; }

        public decimal Price { get; set; }

        public decimal PriceWithVAT { get; set; }

        public decimal VAT { get; set; }

        /// <summary>
        /// Date, InvoiceDate and ExpiryDate are nullable DateTime values here, while PaymentDate
        /// stays a string, so the two kinds need different formatting.
        /// </summary>
        public DateTime? Date { get; set; }

        public DateTime? InvoiceDate { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public string PaymentDate { get; set; }

        public string Status { get; set; }

        public string StatusDisplay { get; set; }

        public string Order { get; set; }

        public string Department { get; set; }

        public string Sales { get; set; }

        public string OrderForm { get; set; }

        public string DocType { get; set; }

        public string Currency { get; set; }

        public bool IsFiscalized { get; set; }

        public bool HasCanceledInvoice { get; set; }

        public bool CanFiscalize { get; set; }

        /// <summary>
        /// The property has the same name as its enum type, TypeOfDocument; null means no type was
        /// set.
        /// </summary>
        public TypeOfDocument? TypeOfDocument { get; set; }

        public string DocTypeUrl { get; set; }

        public string Protocol { get; set; }
    }
}
