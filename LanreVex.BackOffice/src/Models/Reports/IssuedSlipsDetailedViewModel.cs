/*
 * Page model with a slips filter and two drop-down lists. It has no constructor, so all three stay
 * null until assigned.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models.Reports
{
    public class IssuedSlipsDetailedViewModel 
    {
        public IssuedSlipsDetailedFilter Filter { get; set; }

        public List<SelectListItem> DocTypes { get; set; }
        public List<SelectListItem> Products { get; set; }
    }
}
