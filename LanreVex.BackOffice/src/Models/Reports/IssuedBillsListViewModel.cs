/*
 * Generic page model holding a report filter and three drop-down lists. The new() constraint lets
 * the constructor build the filter with its default dates.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models.Reports
{
    public class IssuedBillsListViewModel<T> where T : IssuedBillsFilterModel, new()
    {
        public T Filter { get; set; }

        public List<SelectListItem> AcDocTypes { get; set; }
        public List<SelectListItem> ProductCategories { get; set; }
        public List<SelectListItem> PaymentTypes { get; set; }

        /// <summary>
        /// The lists start empty rather than null, so callers can add items straight away.
        /// </summary>
        public IssuedBillsListViewModel()
        {
            Filter = new T();

            AcDocTypes = new List<SelectListItem>();
            ProductCategories = new List<SelectListItem>();
            PaymentTypes = new List<SelectListItem>();
        }
    }
}
