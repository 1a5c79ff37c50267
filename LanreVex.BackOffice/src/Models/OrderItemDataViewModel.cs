/*
 * Describes one order item row: AcKey, AnNo and Qid, the article ident and name, quantity and
 * unit, several prices and rebates, VAT data, set item prices, cost driver and department codes,
 * and calendar and time data. It has no logic, so TotalPrice and Value are not derived here from
 * Quantity, Price or the rebates. Every numeric field defaults to 0 and every flag to false.
 */
using System;

namespace LanreVex.BackOffice.Models
{
    public class OrderItemDataViewModel
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public int Qid { get; set; }
        public string Note { get; set; }
        public string Ident { get; set; }
        public string Name { get; set; }
        public decimal Quantity { get; set; }
        public string UM { get; set; }
        public decimal Price { get; set; }
        public decimal RetailPrice { get; set; }
        public decimal LastPrice { get; set; }
        public decimal TotalPrice { get; set; }
        /// <summary>
        /// Rebate and Rebate1 to Rebate3 are four separate decimals, and nothing here combines them
        /// into one discount.
        /// </summary>
        public decimal Rebate { get; set; }
        public decimal Rebate1 { get; set; }
        public decimal Rebate2 { get; set; }
        public decimal Rebate3 { get; set; }
        public string VATCode { get; set; }
        public string VATFiscalCode { get; set; }
        public decimal VAT { get; set; }
        public decimal Value { get; set; }
        public decimal QtyDispDoc { get; set; }
        public decimal PackQty { get; set; }
        public decimal QtySeries { get; set; }
        /// <summary>
        /// DeliveryDeadline is a nullable DateTime, as are StartTime, EndTime, Date and DateValid
        /// below, so an absent value stays null.
        /// </summary>
        public DateTime? DeliveryDeadline { get; set; }
        public decimal SetItemRTPrice { get; set; }
        public decimal SetItemWSPrice { get; set; }
        public decimal SetItemWSPrice2 { get; set; }
        public decimal SetItemPrStPrice { get; set; }
        public decimal SetItemContractPrice { get; set; }
        public string SetItemType { get; set; }
        public string CostDrv { get; set; }
        public string Department { get; set; }
        public string ColorCode { get; set; }
        public string Worker { get; set; }
        public string FixedAsset { get; set; }
        public string FixedAssetName { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? DateValid { get; set; }
        /// <summary>
        /// PrstTime is a nullable double, not a decimal, and its unit is held separately in
        /// PrstUMTime.
        /// </summary>
        public double? PrstTime { get; set; }
        public string PrstUMTime { get; set; }
        public string Customer { get; set; }
        public string DocType { get; set; }
        public string SerialNo { get; set; }
        public bool IsMadeByCalendar { get; set; }
        /// <summary>
        /// DateDue is a bool flag, not a date value.
        /// </summary>
        public bool DateDue { get; set; }
        public bool NotCreatePckg { get; set; }
    }
}
