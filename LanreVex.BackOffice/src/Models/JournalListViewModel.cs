/*
 * Journal list page model: a filter, payment type options and flags about opening, closing and
 * creating journals. The constructor creates Filter, with its current-year defaults, and an empty
 * PaymentTypes list, so neither is null on a new instance; all flags start false.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Models
{
    public class JournalListViewModel
    {
        public JournalFilterModel Filter { get; set; }

        public List<SelectListItem> PaymentTypes { get; set; }

        public bool CanOpenJournal { get; set; }

        public bool OpenNewJournal { get; set; }

        public bool CanCloseJournal { get; set; }

        public bool PreventCreateJournal { get; set; }

        public JournalListViewModel()
        {
            Filter = new JournalFilterModel();
            PaymentTypes = new List<SelectListItem>();
        }
    }
}
