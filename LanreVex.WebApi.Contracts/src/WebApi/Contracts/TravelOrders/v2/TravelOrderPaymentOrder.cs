/*
 * One payment order of a travel order. It matches TravelOrderCashRegister field for field, except
 * for the extra nullable CalcZnesek amount.
 */
using System;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderPaymentOrder
    {
        public string AcKey { get; set; }
        public DateTime? Date { get; set; }
        public string Document { get; set; }
        public string Referent { get; set; }
        public decimal? PaidAmount { get; set; }
        public string Currency { get; set; }
        public string Note { get; set; }
        public decimal? CalcZnesek { get; set; }
        public string ProfilePhoto { get; set; }
        public string Avatar { get; set; }
        public string FullName { get; set; }
        public string AcDocType { get; set; }
    }
}
