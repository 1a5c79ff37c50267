using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents an order item document in the Pantheon system.
    /// </summary>
    public class PaOrderItem
    {
        /// <summary>
        /// Gets or sets the order identification code.
        /// </summary>
        public string AcKey { get; set; }

        /// <summary>
        /// Gets or sets the item number.
        /// </summary>
        public int AnNo { get; set; }

        /// <summary>
        /// Gets or sets the version of the data.
        /// </summary>
        public int Qid { get; set; }

        /// <summary>
        /// Gets or sets the note.
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Gets or sets the item identification.
        /// </summary>
        public string Ident { get; set; }

        /// <summary>
        /// Gets or sets the item name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the quantity.
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// Gets or sets the unit of measure.
        /// </summary>
        public string UM { get; set; }

        /// <summary>
        /// Gets or sets the price per unit.
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// Gets or sets the retail price per unit (PDV price).
        /// </summary>
        public decimal RetailPrice { get; set; }

        /// <summary>
        /// Gets or sets the total item price.
        /// </summary>
        public decimal TotalPrice { get; set; }

        /// <summary>
        /// Gets or sets the item rebate.
        /// </summary>
        public decimal Rabate { get; set; }

        /// <summary>
        /// Gets or sets the first discount.
        /// </summary>
        public decimal Rabate1 { get; set; }

        /// <summary>
        /// Gets or sets the second discount.
        /// </summary>
        public decimal Rabate2 { get; set; }

        /// <summary>
        /// Gets or sets the third discount.
        /// </summary>
        public decimal Rabate3 { get; set; }

        /// <summary>
        /// Gets or sets the maximum discount.
        /// </summary>
        public decimal MaxRebate { get; set; }

        /// <summary>
        /// Gets or sets the tax description code.
        /// </summary>
        public string VATCode { get; set; }

        /// <summary>
        /// Gets or sets the fiscal tax description code.
        /// </summary>
        public string VATFiscalCode { get; set; }

        /// <summary>
        /// Gets or sets the attributes of the item (Modelpr).
        /// </summary>
        public string Classif { get; set; }

        /// <summary>
        /// Gets or sets the additional tax (VAT) for the item.
        /// </summary>
        public decimal VAT { get; set; }

        /// <summary>
        /// Gets or sets the value of the order item (with or without tax).
        /// </summary>
        public decimal Value { get; set; }

        /// <summary>
        /// Gets or sets the last purchase price of the item.
        /// </summary>
        public decimal LastPrice { get; set; }

        /// <summary>
        /// Gets or sets the prepared quantity for the delivery document (received).
        /// </summary>
        public decimal QtyDispDoc { get; set; }

        /// <summary>
        /// Gets or sets the packaging quantity of the item.
        /// </summary>
        public decimal PackQty { get; set; }

        /// <summary>
        /// Gets or sets the quantity of the composite item from which stock and analytics are recorded.
        /// </summary>
        public decimal SetItemQtySeries { get; set; }

        /// <summary>
        /// Gets or sets the requested deadline for the delivery of order items (Date).
        /// </summary>
        public DateTime? DeliveryDeadline { get; set; }

        /// <summary>
        /// Gets or sets the description of the tax (taken from the code table).
        /// </summary>
        public string TaxDescription { get; set; }

        /// <summary>
        /// Gets or sets the retail price per unit for the parent item in the composite.
        /// </summary>
        public decimal SetItemRTPrice { get; set; }

        /// <summary>
        /// Gets or sets the price per unit for non-VAT taxpayers - W/S for the composite item.
        /// </summary>
        public decimal SetItemWSPrice { get; set; }

        /// <summary>
        /// Gets or sets the price per unit for VAT taxpayer - W/S for the composite item.
        /// </summary>
        public decimal SetItemWSPrice2 { get; set; }

        /// <summary>
        /// Gets or sets the price per unit - price measurement for the composite item.
        /// </summary>
        public decimal SetItemPrStPrice { get; set; }

        /// <summary>
        /// Gets or sets the contract price per unit for the composite item.
        /// </summary>
        public decimal SetItemContractPrice { get; set; }

        /// <summary>
        /// Gets or sets the amount of included excise.
        /// </summary>
        public decimal ExciseInc { get; set; }

        /// <summary>
        /// Gets or sets the amount of excise not included.
        /// </summary>
        public decimal ExciseNotInc { get; set; }

        /// <summary>
        /// Gets or sets the amount of included excise in supplier order.
        /// </summary>
        public decimal ExciseIncP { get; set; }

        /// <summary>
        /// Gets or sets the amount of excise not included in supplier order.
        /// </summary>
        public decimal ExciseNotIncP { get; set; }

        /// <summary>
        /// Gets or sets the cost driver.
        /// </summary>
        public string CostDrv { get; set; }

        /// <summary>
        /// Gets or sets the department.
        /// </summary>
        public string Department { get; set; }

        /// <summary>
        /// Gets or sets the worker.
        /// </summary>
        public string Worker { get; set; }

        /// <summary>
        /// Gets or sets the color code.
        /// </summary>
        public string ColorCode { get; set; }

        /// <summary>
        /// Gets or sets the fixed asset.
        /// </summary>
        public string FixedAsset { get; set; }

        /// <summary>
        /// Gets or sets the fixed asset name.
        /// </summary>
        public string FixedAssetName { get; set; }

        /// <summary>
        /// Gets or sets the start time of the appointment.
        /// </summary>
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// Gets or sets the end time of the appointment.
        /// </summary>
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        public DateTime? Date { get; set; }

        /// <summary>
        /// Gets or sets the date valid.
        /// </summary>
        public DateTime? DateValid { get; set; }

        /// <summary>
        /// Gets or sets the processing time.
        /// </summary>
        public double? PrstTime { get; set; }

        /// <summary>
        /// Gets or sets the processing time unit of measure.
        /// </summary>
        public string PrstUMTime { get; set; }

        /// <summary>
        /// Gets or sets the customer.
        /// </summary>
        public string Customer { get; set; }

        /// <summary>
        /// Gets or sets the document type.
        /// </summary>
        public string DocType { get; set; }

        /// <summary>
        /// Free-form string with no default, so it stays null until the server or client sets it.
        /// It sits beside the SetItem* composite-item fields, but nothing in this class ties its
        /// value to them, so check it separately.
        /// </summary>
        public string SetOfItemType { get; set; }

        /// <summary>
        /// Plain string, null unless supplied. PaOrder.AutoInvoSerialNo controls whether the series
        /// of items is filled automatically by analytics. When that flag is off, this value is
        /// whatever the caller sent.
        /// </summary>
        public string SerialNo { get; set; }

        /// <summary>
        /// Indicates whether the position was created within the connection "calendar appointment".
        /// </summary>
        public bool IsMadeByCalendar { get; set; }

        /// <summary>
        /// For date insertion positions. (whether you want to generate new calendar appointments)
        /// </summary>
        public bool DateDue { get; set; }

        /// <summary>
        /// If the state is true, it is forbidden to aggregate the total amount of packages in the order.
        /// </summary>
        public bool NotCreatePckg { get; set; }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        public string Error { get; set; }
    }
}
