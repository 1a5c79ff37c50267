/*
 * Row describing a linked document: parties, two related documents with their dates, amounts, and
 * a date.
 */
using System;

namespace LanreVex.BackOffice.Models
{
    public class LinkedDocument
    {
        public string Document { get; set; }

        public string Receiver { get; set; }

        public string Issuer { get; set; }

        public string Consignee { get; set; }

        public string Doc1 { get; set; }

        public string Doc2 { get; set; }

        /// <summary>
        /// Value, Tax and ToPay are stored independently; none is computed here.
        /// </summary>
        public decimal Value { get; set; }

        public decimal Tax { get; set; }

        public decimal ToPay { get; set; }

        public DateTime? Date { get; set; }

        public DateTime? DateDoc1 { get; set; }

        public DateTime? DateDoc2 { get; set; }
    }
}
