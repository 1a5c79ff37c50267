/*
 * Row for a stock journal listing: an item and warehouse, a document reference with its view key
 * and types, the subject, and quantity, stock, value and price figures.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class MoveStorJournalPrt
    {
        public string AcIdent { get; set; }
        public string AcIdentName { get; set; }
        public string AcWarehouse { get; set; }
        public DateTime? AdDate { get; set; }
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string DocType { get; set; }
        public string DocTypeType { get; set; }
        public string AdTimeIns { get; set; }
        public string AcUM { get; set; }
        public string AcSubject { get; set; }
        public string AcSubjectId { get; set; }
        /// <summary>
        /// Takeover, Issue, AnStock and AcStockEndValue are nullable, but AnValue and AnPrice below
        /// are not and read 0 when unset.
        /// </summary>
        public decimal? Takeover { get; set; }
        public decimal? Issue { get; set; }
        public decimal? AnStock { get; set; }
        public decimal? AcStockEndValue { get; set; }
        public decimal AnValue { get; set; }
        public decimal AnPrice { get; set; }
        public string AcStockValue { get; set; }
        public string SetItemSerialNo { get; set; }
    }
}
