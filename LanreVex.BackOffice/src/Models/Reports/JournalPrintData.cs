/*
 * Data for printing a journal. It holds the cash register and six lists of JournalPrintItem,
 * grouped by payment type, clerk, subject, product, tax and invoice, with a total for each group.
 * It also carries the invoice range, the journal number, company header fields, a footer and print
 * settings. Every member is a settable property that starts null or zero.
 */
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models.Reports
{
    public class JournalPrintData
    {
        public PaCashReg CashReg { get; set; }

        public List<JournalPrintItem> PaymentTypes { get; set; }
        public List<JournalPrintItem> Clerks { get; set; }
        public List<JournalPrintItem> Subjects { get; set; }
        public List<JournalPrintItem> Products { get; set; }
        public List<JournalPrintItem> Taxes { get; set; }
        public List<JournalPrintItem> Invoices { get; set; }

        /// <summary>
        /// The totals are stored values, not sums: nothing here adds up the lists, so whoever fills
        /// the object must keep each total in step with its list.
        /// </summary>
        public decimal TotalByPayment { get; set; }
        public decimal TotalByClerks { get; set; }
        public decimal TotalBySubjects { get; set; }
        public decimal TotalByProducts { get; set; }
        public decimal TotalByTax { get; set; }
        public decimal TotalByInvoices { get; set; }

        public string InvoiceFrom { get; set; }
        public string InvoiceTo { get; set; }
        public string JournalNumber { get; set; }

        public string Footer { get; set; }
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
        public DateTime? DateFrom { get; set; }

        public List<string> PrintSettings { get; set; }
    }

    /// <summary>
    /// One printed line. Name and Price are always present, while the other figures are nullable,
    /// so a line can carry only those its list needs.
    /// </summary>
    public class JournalPrintItem
    {
        public string Name { get; set; } 
        public decimal Price { get; set; }

        public decimal? Tax { get; set; }
        public decimal? PriceWithoutTax { get; set; }

        public decimal? ItemPrice { get; set; }
        public decimal? Quantity { get; set; }
        public string SetOf { get; set; }

        public decimal? TaxBase { get; set; }
        public decimal? TaxValue { get; set; }
    }
}
