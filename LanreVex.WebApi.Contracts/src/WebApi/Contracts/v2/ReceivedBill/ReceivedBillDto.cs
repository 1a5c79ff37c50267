using System;

namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    /// <summary>
    /// Received bill header of the POC form.
    /// </summary>
    public class ReceivedBillDto
    {
        public string AcKey { get; set; }
        public string AcKeyDisplay { get; set; }
        public string DocType { get; set; }
        public ReceivedBillSupplierDto Supplier { get; set; }
        public string Status { get; set; }
        public DateTime? TakeoverDate { get; set; }
        public DateTime? Received { get; set; }
        public DateTime? DateVAT { get; set; }
        public int DateDueDays { get; set; }
        public DateTime? DateDue { get; set; }
        public string RefCode { get; set; }
        public string RefNumber { get; set; }
        public string Currency { get; set; }
        public decimal FxRate { get; set; }
        public int? ClerkId { get; set; }
        public ReceivedBillClerkDto Clerk { get; set; }
        public ReceivedBillWarehouseDto WarehouseDto { get; set; }
        public ReceivedBillDriverDto DriverDto { get; set; }
        public ReceivedBillOrderFormDto OrderFormDto { get; set; }
        public ReceivedBillDeliveryDto DeliveryDto { get; set; }
        public string ShipperId { get; set; }
        public DateTime? ShipperDate { get; set; }
        public ReceivedBillPaymentMethodDto PaymentMethodDto { get; set; }
        public string WayOfSaleId { get; set; }
        public decimal SummaWithNds { get; set; }
        public decimal Summa { get; set; }
        public decimal NdsSumma { get; set; }
        public decimal Value { get; set; }
        public string Comment { get; set; }
        public string ClerkEdo { get; set; }
        public string AnUserInsName { get; set; }
    }
}
