/*
 * One line of an order part structure. It holds parent and child idents, quantity, Um, price,
 * rebate, sale price, waste, note and audit data. OrderItemQid, PrstItemId and PrstParentId are
 * the ids it carries alongside.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class OrderPrSt
    {
        public int AnQid { get; set; }

        public string AcKey { get; set; }

        public int AnNo { get; set; }

        public string Ident { get; set; }

        public int SubNo { get; set; }

        public string IdentChild { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Qty, Price and Rebate are double while SalePrice and WasteQty are decimal, so combining
        /// them needs explicit casts.
        /// </summary>
        public double Qty { get; set; }

        public string Um { get; set; }

        public double Price { get; set; }

        public double Rebate { get; set; }

        public string Note { get; set; }

        public DateTime? TimeIns { get; set; }

        public int? UserIns { get; set; }

        public DateTime? TimeChg { get; set; }

        public int? UserChg { get; set; }

        public decimal SalePrice { get; set; }

        public decimal WasteQty { get; set; }

        public double? PrcValue { get; set; }

        public int OrderItemQid { get; set; }

        public int PrstItemId { get; set; }

        public string Order { get; set; }
        
        public int PrstParentId { get; set; }       
    }
}
