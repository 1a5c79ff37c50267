/*
 * Holds what is needed to print a journal: the cash register, six JournalItem lists with six
 * decimal totals named after them, the params used, the invoice range, company and operator data,
 * and a footer.
 */
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class JournalForPrint
    {
        public THeCashReg CashReg { get; set; }
        public List<JournalItem> PaymentTypes { get; set; }
        public List<JournalItem> Clerks { get; set; }
        public List<JournalItem> Subjects { get; set; }
        public List<JournalItem> Products { get; set; }
        public List<JournalItem> Taxes { get; set; }
        public List<JournalItem> Invoices { get; set; }
        public List<JournalParams> Params { get; set; }
        /// <summary>
        /// The totals are separate stored values, not computed from the lists, so whoever fills
        /// this object must keep each total consistent with its list.
        /// </summary>
        public decimal TotalByPayment { get; set; }
        public decimal TotalByClerks { get; set; }
        public decimal TotalBySubjects { get; set; }
        public decimal TotalByProducts { get; set; }
        public decimal TotalByTax { get; set; }
        public decimal TotalByInvoices { get; set; }
        /// <summary>
        /// InvoiceFrom, InvoiceTo, MoveDocType and DateFrom repeat fields also found in
        /// JournalParams, which Params holds as a list.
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
        public string Footer { get; set; }
        public string MoveDocType { get; set; }
        public DateTime? DateFrom { get; set; }
    }
}
