/*
 * Filter for a paged fiscalization status list: a date range, a selected document type and status,
 * and the option lists for those two choices, on top of the paging members inherited from
 * AjaxGridPagingModel. Construction sets the range to the current calendar year and sets the
 * paging values.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models
{
    public class FiscalizationStatusFilterModel : AjaxGridPagingModel
    {
        public DateTime From { get; set; }

        public DateTime To { get; set; }

        public string SelectedDocType { get; set; }

        public List<SelectListItem> DocTypes { get; set; }

        public string SelectedFiscalizationStatus { get; set; }

        public SelectList FiscalizationStatuses { get; set; }

        public FiscalizationStatusFilterModel() : this(1, 10)
        {

        }

        public FiscalizationStatusFilterModel(int currentPage = 1, int rowCount = 10)
        {
            // DateTime.Now ties the range to the server clock: built in year Y, From is 1 January
            // Y and To is 31 December Y at 00:00.
            From = new DateTime(DateTime.Now.Year, 1, 1);
            To = new DateTime(DateTime.Now.Year, 12, 31);
            Start = currentPage;
            Length = rowCount;
            // DocTypes starts empty so it can be enumerated before options are added;
            // FiscalizationStatuses is not set and stays null.
            DocTypes = new List<SelectListItem>();
        }
    }
}
