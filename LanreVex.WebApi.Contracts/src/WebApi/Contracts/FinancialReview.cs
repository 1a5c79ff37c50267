/*
 * One row of a financial review: document keys, parties, item, quantity and currency data, with
 * two nullable double values next to decimal ones.
 */
using System;
using System.Web;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApi.Contracts
{
    public class FinancialReview
    {
        public string Key { get; set; }
        public string KeyView { get; set; }
        public int Position { get; set; }
        public DateTime Date { get; set; }
        public string Receiver { get; set; }
        public string Buyer { get; set; }
        public string Issuer { get; set; }
        public string Department { get; set; }
        public string Ident { get; set; }
        public string Name { get; set; }
        public decimal Quantity { get; set; }
        public string Currency { get; set; }
        public decimal Fxrate { get; set; }
        /// <summary>
        /// Double rather than decimal like Quantity and Fxrate. It is nullable, so an absent value
        /// stays null.
        /// </summary>
        public double? ProdVrednost { get; set; }
        public double? ProdVrednostSit { get; set; }
        public string Status { get; set; }

    }
}
