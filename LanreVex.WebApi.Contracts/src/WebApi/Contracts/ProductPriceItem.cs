/*
 * Price row for an identifier: subject or subject type, direction, validity dates, price, optional
 * sale price, three rebates, currency, formula, deadlines, source document and note.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class ProductPriceItem
    {
        public string ItemType { get; set; }

        /// <summary>
        /// One field holds either a subject or a subject type, with its display text kept beside
        /// it.
        /// </summary>
        public string SubjOrSubjType { get; set; }

        public string SubjOrSubjTypeShowText { get; set; }

        public string Ident { get; set; }

        public string InvoInOut { get; set; }

        public DateTime? DateStart { get; set; }

        public DateTime? DateEnd { get; set; }

        public string Type { get; set; }

        public decimal Price { get; set; }

        /// <summary>
        /// SalePrice is nullable, unlike Price and the rebates, which are zero when unset.
        /// </summary>
        public decimal? SalePrice { get; set; }

        public decimal Rebate { get; set; }

        public decimal Rebate2 { get; set; }

        public decimal Rebate3 { get; set; }

        public string SetOf { get; set; }

        public string Currency { get; set; }

        public string Formula { get; set; }

        /// <summary>
        /// Both deadlines are plain ints, and no unit is given here.
        /// </summary>
        public int DeliveryDeadline { get; set; }

        public int PaymentDeadline { get; set; }

        public string ItemName { get; set; }
        public string Code { get; set; }

        public string DocKey { get; set; }

        public string DocKeyView { get; set; }

        public string AcctCost { get; set; }

        public string Note { get; set; }
        public int AnQid { get; set; }
    }
}
