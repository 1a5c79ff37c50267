/*
 * Response shape for a Select2 dropdown: one page of items, the total item count and the current
 * page.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models
{
    public class Select2Model
    {
        public Select2Model()
        {
            // Starts with an empty list and a zero total, so an unfilled result has no items
            // rather than a null list.
            Items = new List<SelectListItem>();
            TotalItems = 0;
        }

        public List<SelectListItem> Items { get; set; }
        public int TotalItems { get; set; }
        public int CurrentPage { get; set; }
    }
}
