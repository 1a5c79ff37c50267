/*
 * A data row with two key pairs, AcKey/AcKeyView and AcLnkKey/AcLnkKeyView, plus a document type,
 * two decimal amounts, a status and a nullable date.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaLinkDoc
    {
        public string AcKey { get; set; }

        public string AcKeyView { get; set; }

        public string AcDocType { get; set; }

        public decimal AmountDoc { get; set; }

        public decimal AmountMove { get; set; }

        public string AcLnkKey { get; set; }

        public string AcLnkKeyView { get; set; }

        public string Status { get; set; }

        public DateTime? Date { get; set; }
    }
}
