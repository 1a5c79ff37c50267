/*
 * Pairs a TravelOrder record with SelectList options for its dropdowns. IsCreate and IsDetails are
 * independent flags, and every list starts null until filled.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.BackOffice.Helpers;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models
{
    public class TravelOrderViewModel
    {
        public bool IsCreate { get; set; }
        public bool IsDetails { get; set; }
        public TravelOrder TravelOrder { get; set; }
        public SelectList DocTypes { get; set; }
        public SelectList Workers { get; set; }
        public SelectList TravelOrderStatuses { get; set; }
        public SelectList Departments { get; set; }
        public SelectList Approvers { get; set; }
        public SelectList Vehicles { get; set; }
        public SelectList Payers { get; set; }
    }
}
