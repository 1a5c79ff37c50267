/*
 * Lists one bill by AcKey with net and VAT-inclusive price, work place, fiscal device, optional
 * fiscal number and date, payment method and error description.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class UnconfirmedIssuedBills
    {       
        public string AcKey { get; set; }
        public decimal Price { get; set; }
        public decimal PriceWithVat { get; set; }
        public string WorkPlace { get; set; }
        public string FiscalDevice { get; set; }
        public int? FiscalNum { get; set; }
        public DateTime? FiscalDate { get; set; }
        public string PaymentMethod { get; set; }
        public string ErrorDescription { get; set; }
    }
}
