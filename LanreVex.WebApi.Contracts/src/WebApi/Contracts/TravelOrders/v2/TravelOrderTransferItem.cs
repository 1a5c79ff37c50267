/*
 * One travel order offered for transfer: key and display key, worker, date and currency. It also
 * carries nullable amount, paid, prepaid, returned and for-return values, a marked flag, and a
 * photo and avatar for display.
 */
using System;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderTransferItem
    {
        public string AcKeyView { get; set; }
        public string AcKey { get; set; }
        public string AcWorker { get; set; }
        public DateTime? AdDate { get; set; }
        public string AcCurrency { get; set; }
        public decimal? AnAmount { get; set; }
        public decimal? AnPayed { get; set; }
        public decimal? AnPrePayed { get; set; }
        public decimal? AnReturned { get; set; }
        public decimal? AnForReturn { get; set; }
        public bool AcMarked { get; set; }
        public string ProfilePhoto { get; set; }
        public string Avatar { get; set; }
    }
}
