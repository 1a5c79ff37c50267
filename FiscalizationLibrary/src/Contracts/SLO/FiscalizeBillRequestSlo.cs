/*
 * Bill fiscalization request: message identity and time, issuer tax number, invoice numbering by
 * premise, device and number, amounts, a per-seller tax breakdown and references to earlier
 * invoices, on top of the inherited site, connection string and test flag.
 */
namespace FiscalizationLibrary.Contracts.SLO
{
    using FiscalizationLibrary.Common;

    using System;
    using System.Collections.Generic;

    public class FiscalizeBillRequestSlo : FiscalizationServiceBaseRequest
    {
        public string MessageId { get; set; }

        public DateTime MessageTime { get; set; }

        public string TaxNumber { get; set; }
        
        public DateTime IssueDateTime { get; set; }

        public NumberingStructureType NumberingStructure { get; set; }

        public string BusinessPremiseID { get; set; }
        
        public string ElectronicDeviceID { get; set; }
        
        public string InvoiceNumber { get; set; }
        
        public string CustomerVATNumber { get; set; }
        
        public decimal InvoiceAmount { get; set; }

        /// <summary>
        /// Nullable, like ForeignOperator and SubsequentSubmit, so an unset value stays null and
        /// can be told apart from zero or false.
        /// </summary>
        public decimal? ReturnsAmount { get; set; }

        public decimal PaymentAmount { get; set; }

        /// <summary>
        /// The type creates neither this list nor ReferenceInvoices, so both are null on a new
        /// instance until assigned.
        /// </summary>
        public List<FiscalizeBillTaxesPerSellerData> TaxesPerSeller { get; set; }

        public string OperatorTaxNumber { get; set; }

        public bool? ForeignOperator { get; set; }

        public string ProtectedID { get; set; }

        public bool? SubsequentSubmit { get; set; }

        public List<FiscalizeBillReferenceInvoiceData> ReferenceInvoices { get; set; }

        public string SpecialNotes { get; set; }
    }
}
