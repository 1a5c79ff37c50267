/*
 * One receipt row in a POS list, with a key and display key, amount, receiver, date, change time
 * and user.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PosMoveReceiptListResponse
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public decimal Amount { get; set; }
        public string Receiver { get; set; }
        public DateTime Date { get; set; }
        public string ChangeTime { get; set; }
        public string User { get; set; }
        /// <summary>
        /// IsPayment is a string, not a bool.
        /// </summary>
        public string IsPayment { get; set; }
    }
}
