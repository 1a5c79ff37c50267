/*
 * Journal list filter that adds a payment type id, an AcKeyTo value and a document type to the
 * grid column filter it extends. The constructor sets the inherited date range to the current
 * calendar year using DateTime.Now, and sets the inherited Start and Length to 1 and 10.
 */
using LanreVex.BackOffice.Models;
using System;

namespace LanreVex.BackOffice.Models
{
    public class JournalFilterModel : GridColumnFilterModel
    {
        public int? PaymentTypeId { get; set; }

        public string AcKeyTo { get; set; }

        public string DocType { get; set; }

        public JournalFilterModel()
        {
            DateFrom = new DateTime(DateTime.Now.Year, 1, 1);
            DateTo = new DateTime(DateTime.Now.Year, 12, 31);
            Start = 1;
            Length = 10;
        }
    }
}
