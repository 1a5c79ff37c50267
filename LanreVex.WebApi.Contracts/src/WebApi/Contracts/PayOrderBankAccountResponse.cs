/*
 * One bank account row for pay orders: number, bank, account, currency, priority and nullable
 * amounts for initial state, payment, final state, sent, limit and selected.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class PayOrderBankAccountResponse
    {
        public int BankNo { get; set; }
        public string Bank { get; set; }
        public string Trn { get; set; }
        public string Currency { get; set; }
        public string Priority { get; set; }
        public bool UsePriority { get; set; }
        public DateTime? LastDate { get; set; }
        public decimal? InitialState { get; set; }
        public decimal? Payment { get; set; }
        public decimal? FinalState { get; set; }
        public decimal? Sent { get; set; }
        /// <summary>
        /// All amounts are nullable; nothing here computes FinalState from the others.
        /// </summary>
        public decimal? PayOrderLimit { get; set; }
        public decimal? Selected { get; set; }
        public string BlokStatus { get; set; }
    }
}
