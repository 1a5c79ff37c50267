/*
 * Filter for a report grid that adds type, supplier and ident text to the base grid filter and
 * defaults to the previous calendar year.
 */
using LanreVex.BackOffice.Helpers;

namespace LanreVex.BackOffice.Models
{
    public class ArsoReportFilterModel : BaseGridFilterModel
    {
        public string Type { get; set; }

        public string SupplierId { get; set; }

        public string Ident { get; set; }

        public ArsoReportFilterModel() : base()
        {
            // With the clock in year Y, the range runs from 1 January to 31 December of Y-1.
            DateTo = new System.DateTime(System.DateTime.Now.Year - 1, 12, 31);
            DateFrom = new System.DateTime(System.DateTime.Now.Year - 1, 1, 1);
            Start = 1;
            Length = 10;
        }
    }
}
