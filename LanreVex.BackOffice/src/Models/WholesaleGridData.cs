/*
 * One row of a wholesale document grid. Codes such as AcKey, Receiver, ThirdParty and Status each
 * have a companion display or name property for the text shown. Amounts are decimals, dates are
 * strings already formatted, and flags carry the fiscalization state.
 */
using SELTATIX.Contracts.Enums;

namespace LanreVex.BackOffice.Models
{
    public class WholesaleGridData
    {
        #region Props

        /// <summary>
        /// AcKey is the underlying key, while AcKeyDisplay is the text shown for it.
        /// </summary>
        public string AcKey { get; set; }

        public string AcKeyDisplay { get; set; }

        public string Receiver { get; set; }

        public string ReceiverName { get; set; }

        public string ThirdParty { get; set; }

        public string ThirdPartyName { get; set; }
        
        /// <summary>
        /// Decimal keeps currency amounts exact, without binary rounding.
        /// </summary>
        public decimal Price { get; set; }   

        public decimal PriceWithVAT { get; set; } 

        public decimal VAT { get; set; }       
        
        /// <summary>
        /// Dates are stored as strings, so the grid shows them as given and does not sort them as
        /// dates.
        /// </summary>
        public string Date { get; set; }            
        
        public string InvoiceDate { get; set; }

        public string ExpiryDate { get; set; }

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

        public bool CanceledInvoice { get; set; }       

        public bool CanFiscalize { get; set; }          

        /// <summary>
        /// Nullable, so a row can exist without any document type set.
        /// </summary>
        public TypeOfDocument? TypeOfDocument { get; set; } 

        public string DocTypeUrl { get; set; }

        public string Protocol { get; set; }

        #endregion
    }
}
