/*
 * A bill row listed by copies, with amounts, buyer, bill date, and copy number and date. The Int
 * subclass adds fiscal sales-book and fiscal numbers and the times of fiscal print copies.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaBillsChronologicallyByCopies
    {
        public string FiscalNum { get; set; }
        public string AcKey { get; set; }
        public decimal NetPrice { get; set; }
        public decimal Price { get; set; }
        public decimal VAT { get; set; }
        public string Buyer { get; set; }
        public string BuyerName { get; set; }
        public DateTime Date { get; set; }
        public int CopyNum { get; set; }
        /// <summary>
        /// CopyDate may be null. CopyDateString and BillDate are separate strings and are not
        /// derived from CopyDate or Date here.
        /// </summary>
        public DateTime? CopyDate { get; set; }
        public string BillDate { get; set; }
        public string CopyDateString { get; set; }
    }

    public class PaBillsChronologicallyByCopiesInt : PaBillsChronologicallyByCopies
    {
        public string AcFiscSalesBookDocNo { get; set; }
        public string AcFiscSalesBookSetNo { get; set; }
        public string AcFiscSalesBookSerNo { get; set; }
        public string AcHrfiskalNumber { get; set; }
        public string AcFiscalNumberOut { get; set; }
        public DateTime[] FiscalPrintCopies { get; set; }
    }
}
