/*
 * A bill lacking fiscal confirmation, with its amounts, work place, device, payment method and
 * error text.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaUnconfirmedBills
    {
        public string AcKey { get; set; }
        public decimal Price { get; set; }
        public decimal PriceWithVat { get; set; }
        public string WorkPlace { get; set; }
        /// <summary>
        /// FiscalDevice is a string here, while PaMoveFiscal uses an int. FiscalNum and FiscalDate
        /// below are nullable, so both may be absent.
        /// </summary>
        public string FiscalDevice { get; set; }
        public int? FiscalNum { get; set; }
        public DateTime? FiscalDate { get; set; }
        public string BillDate { get; set; }
        public string PaymentMethod { get; set; }
        public string ErrorDescription { get; set; }
    }
}
