/*
 * Aggregate of a whole travel order: header, distances, daily allowances, expenses, attachments,
 * distance view models, totals and files, plus save flags and hints for the caller. The
 * constructor fills the header, totals, save flags and all five sequences with new instances. As a
 * result, an object that is created or deserialized with those parts missing holds empty values
 * instead of null. NewDistance, Files and the strings stay null.
 */
using System.Collections.Generic;
using System.Collections;
using LanreVex.WebApi.Contracts.TravelOrders;

namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderAllData
    {
        public TravelOrderAllData()
        {
            // All four parts are marked for saving by default, so a caller that wants a partial
            // save must clear the flags for the parts it skips.
            SaveFlags = new TravelOrderSaveFlags() { SaveAttachments = true, SaveDailyAllows = true, SaveDistances = true, SaveExpenses = true };
            Header = new TravelOrder();
            Distances = new List<TravelOrderDistance>();
            DailyAllows = new List<TravelOrderDailyAllow>();
            Expenses = new List<TravelOrderExpense>();
            Attachments = new List<TravelOrderAttachment>();
            DistanceViewModels = new List<DistanceViewModel>();
            Totals = new TravelOrderTotalsResponse();
        }
        public TravelOrderDistance NewDistance { get; set; }
        public TravelOrderSaveFlags SaveFlags { get; set; }
        public TravelOrder Header { get; set; }
        public IEnumerable<TravelOrderDistance> Distances { get; set; }
        public IEnumerable<TravelOrderDailyAllow> DailyAllows { get; set; }
        public IEnumerable<TravelOrderExpense> Expenses { get; set; }
        public IEnumerable<TravelOrderAttachment> Attachments { get; set; }
        public IEnumerable<DistanceViewModel> DistanceViewModels { get; set; }
        public TravelOrderTotalsResponse Totals { get; set; }
        public bool RedirectToDocumentTab { get; set; }
        public string StartLocationAddress { get; set; }
        public string EndLocationAddress { get; set; }
        public string AcKeyInUse { get; set; }
        /// <summary>
        /// Unlike the other collections, the constructor does not create this one, so it is null
        /// unless set.
        /// </summary>
        public List<PaFile> Files { get; set; }
        
        public bool Print { get; set; }
    }
}
