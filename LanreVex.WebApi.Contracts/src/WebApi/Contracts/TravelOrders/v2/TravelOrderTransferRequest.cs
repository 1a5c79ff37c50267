/*
 * Requests a transfer of the selected items into the order given by TargetTravelOrderAcKey. Each
 * selected item repeats the values of a TravelOrderTransferItem. It leaves out the display fields
 * AcKeyView, AcMarked, ProfilePhoto and Avatar.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class CreateTravelOrderTransferRequest
    {
        public string TargetTravelOrderAcKey { get; set; }
        public List<TravelOrderTransferSelectedItem> SelectedItems { get; set; }
    }

    public class TravelOrderTransferSelectedItem
    {
        public string AcKey { get; set; }
        public string AcCurrency { get; set; }
        public string AcWorker { get; set; }
        public DateTime? AdDate { get; set; }
        public decimal? AnAmount { get; set; }
        public decimal? AnPayed { get; set; }
        public decimal? AnPrePayed { get; set; }
        public decimal? AnReturned { get; set; }
        public decimal? AnForReturn { get; set; }
    }
}
