/*
 * Holds everything a printed cash register journal needs: the register, the company and unit
 * header text, and six sections of JournalItemResult rows, by payment type, clerk, subject,
 * product, tax and invoice. Each section has its own Total field. These totals are stored values,
 * and nothing here sums the lists into them, so whoever fills this result must keep the two
 * consistent.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class JournalForPrintResult
    {
        public PaCashReg CashReg { get; set; }
        public List<JournalItemResult> PaymentTypes { get; set; }
        public List<JournalItemResult> Clerks { get; set; }
        public List<JournalItemResult> Subjects { get; set; }
        public List<JournalItemResult> Products { get; set; }
        public List<JournalItemResult> Taxes { get; set; }
        public List<JournalItemResult> Invoices { get; set; }
        public decimal TotalByPayment { get; set; }
        public decimal TotalByClerks { get; set; }
        public decimal TotalBySubjects { get; set; }
        public decimal TotalByProducts { get; set; }
        public decimal TotalByTax { get; set; }
        public decimal TotalByInvoices { get; set; }
        /// <summary>
        /// The invoice range is carried as two strings, not as numbers or dates.
        /// </summary>
        public string InvoiceFrom { get; set; }
        public string InvoiceTo { get; set; }
        public string JournalNumber { get; set; }
        public string CompanyName { get; set; }
        public string CompanyAddress { get; set; }
        public string CompanyTRR { get; set; }
        public string CompanyVAT { get; set; }
        public string CompanyID { get; set; }
        public string CompanyUnit { get; set; }
        public string CompanyUnitDescription { get; set; }
        public string CompanyUnitAddress { get; set; }
        public string CompanyTown { get; set; }
        public string CompanyCashRegister { get; set; }
        public string CompanyOperator { get; set; }
        public string MoveDocType { get; set; }
        public string Footer { get; set; }
        /// <summary>
        /// Only a start date is carried; this result has no end date.
        /// </summary>
        public DateTime? DateFrom { get; set; }
    }
}
