/*
 * Base filter for the issued-bills reports. Its constructor sets defaults that every derived
 * filter inherits.
 */
using System;

namespace LanreVex.BackOffice.Models.Reports
{
    public class IssuedBillsFilterModel : GridColumnFilterModel
    {
        public string DocType { get; set; }

        public string Author { get; set; }

        public IssuedBillsFilterModel()
        {
            // DateTo is set first because DateFrom is built from it as the first day of the
            // current month.
            DateTo = DateTime.Now.Date;
            DateFrom = new DateTime(DateTo.Year, DateTo.Month, 1);

            Start = 1;
            Length = 10;
        }
    }
}
