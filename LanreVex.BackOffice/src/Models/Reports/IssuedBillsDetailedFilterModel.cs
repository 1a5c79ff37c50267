/*
 * Detailed issued-bills filter. It inherits document type, author and the month-to-date range, and
 * adds subject and product ids, a display-filter choice and a report tree.
 */
using LanreVex.BackOffice.Enums;
using LanreVex_Data.Localizations;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models.Reports
{
    public class IssuedBillsDetailedFilterModel : IssuedBillsFilterModel
    {
        public string SubjectId { get; set; }
        public string ProductId { get; set; }
        public ItemsDisplayFilterType IssuedBillsFilter { get; set; }

        public List<ReportTreeViewModel> ReportTree { get; set; }
    }
}
