/*
 * Gathers the inputs for creating an advance payment as plain settable properties, with no
 * validation; value-type members such as both dates, Percent, AnNo and the flags can never be null
 * and fall back to their defaults when unset.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class AdvancePaymentCreateRequest
    {
        public string AcKey { get; set; }

        public string Owner { get; set; }

        public string DocType { get; set; }

        public DateTime Date { get; set; }

        public DateTime DateBeforeVAT { get; set; }

        public string Ident { get; set; }

        public int AnNo { get; set; }

        public decimal Percent { get; set; }

        public bool IdentChecked { get; set; }

        public bool CreateByVAT { get; set; }

        public string NoteText { get; set; }

        public int DateType { get; set; }
    }
}
