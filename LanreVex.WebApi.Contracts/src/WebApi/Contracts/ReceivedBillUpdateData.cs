/*
 * Header and line data used to update a received bill: supplier, dates, order and warehouse,
 * driver, payment, clerk, title, amounts, currency and references, with the lines in Items.
 * Several parties come as an id plus display text, such as SupplierId and Supplier, DriverId and
 * Driver, and PaymentMethodId and PaymentMethod. The class does not keep each pair in step.
 */
using LanreVex.WebApi.Contracts.Enums;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class ReceivedBillUpdateData
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string DocType { get; set; }
        public string SupplierId { get; set; }
        public string Supplier { get; set; }
        public string SupplierAddress { get; set; }
        public DateTime? Received { get; set; }
        public string BillNumber { get; set; }
        public DateTime? IssueDate { get; set; }
        public DateTime? TaxDate { get; set; }
        /// <summary>
        /// DateDue and DateDueDays are set separately, and nothing here derives one from the other.
        /// DateDueDays defaults to 0.
        /// </summary>
        public DateTime? DateDue { get; set; }
        public int DateDueDays { get; set; }
        public string Purchase { get; set; }
        public string OrderForm { get; set; } // Поръчка
        public DateTime? OrderFormDate { get; set; }
        public string ReceivingWarehouse { get; set; }
        public string Status { get; set; }
        public string DriverId { get; set; }
        public string Driver { get; set; }
        public string DriverAddress { get; set; }
        public string PaymentMethodId { get; set; }
        public string PaymentMethod { get; set; }
        public string PaymentReference { get; set; }
        public int? ClerkId { get; set; }
        public string Referent { get; set; }
        public string Title { get; set; }
        public string TitleText { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Price, PriceWithVAT, VAT and Discount are stored as given, and none of them is computed
        /// from Items here.
        /// </summary>
        public decimal Price { get; set; }
        public decimal PriceWithVAT { get; set; }
        public decimal VAT { get; set; }
        public decimal Discount { get; set; }
        public string Currency { get; set; }
        public DateTime? TakeoverDate { get; set; }
        public string RefNumber { get; set; }
        public string RefCode { get; set; }
        public string Author { get; set; }
        public string Sale { get; set; }
        public string Statement { get; set; }
        public string Department { get; set; }
        public string Delivery { get; set; }
        /// <summary>
        /// FxRate defaults to 0 when not set.
        /// </summary>
        public decimal FxRate { get; set; }
        public string Protocol { get; set; }

        public List<InvoiceItemUpdateData> Items { get; set; }
    }
}
