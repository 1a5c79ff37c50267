/*
 * One expense on a travel order: numbering, cost type, date, amount in currency with its exchange
 * rate, resulting value, payment flags and accounting codes.
 */
using LanreVex.WebApi.Contracts.Helpers;
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderExpense
    {
        public string AcKey { get; set; }
        public int ExpenseAnNo { get; set; }
        public int ExpenseOrdinalNumber { get; set; }
        public int CostNo { get; set; }
        public int QId { get; set; }
        public int CostType { get; set; }
        public string Name { get; set; }
        public string Note { get; set; }
        public DateTime? DateCost { get; set; }
        public decimal PriceCurrency { get; set; }
        /// <summary>
        /// A plain string stored separately from PriceCurrency. Unlike the string twins in
        /// TravelOrderDistance, the two are not kept in step.
        /// </summary>
        public string PriceCurrencyString { get; set; }
        public decimal FxRate { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// Value is stored as given; nothing here multiplies PriceCurrency by FxRate.
        /// </summary>
        public decimal Value { get; set; }
        public bool NotInCurrency { get; set; }
        public bool NotForPayment { get; set; }
        public int? AnCostNo { get; set; }
        public bool Deleted { get; set; }

        public string AcctDB { get; set; }
        public string Irek { get; set; }
    }
}
