/*
 * One installment: its number, date, amount and payment method, with number, invoice and bank
 * reference text.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaMoveInstPay
    {
        public int AnQid { get; set; }
        public int InstallmentNumber { get; set; }
        public DateTime Date { get; set; }
        public decimal Amount { get; set; }
        public string PayMethod { get; set; }
        public string Number { get; set; }
        public string Invoice { get; set; }
        public string Bank { get; set; }
    }
}
