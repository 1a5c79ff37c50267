/*
 * Page model for the slips summary. Its filter and its lists stay null until a caller sets them.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models.Reports
{
    public class IssuedSlipsSummaryViewModel
    {
        public IssuedSlipsSummaryFilter Filter { get; set; }

        public List<SelectListItem> DocTypes { get; set; }
        public List<SelectListItem> Products { get; set; }
    }
}
