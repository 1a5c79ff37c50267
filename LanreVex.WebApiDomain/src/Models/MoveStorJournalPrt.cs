/*
 * Represents one row of a stock journal for an item and warehouse: the document it came from, the
 * quantities in and out, the running stock and the value.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class MoveStorJournalPrt
    {
        public string? AcIdent { get; set; }
        public string? AcIdentName { get; set; }
        public string? AcWarehouse { get; set; }
        public DateTime? AdDate { get; set; }
        public string? AcKey { get; set; }
        public string? AcKeyView { get; set; }
        public string? DocType { get; set; }
        public string? DocTypeType { get; set; }
        public string? AdTimeIns { get; set; }
        public string? AcUM { get; set; }
        public string? AcSubject { get; set; }
        public string? AcSubjectId { get; set; }
        /// <summary>
        /// Takeover, Issue, AnStock and StockRunningTotal are nullable decimals, so sums over them
        /// need null handling, for example Takeover ?? 0.
        /// </summary>
        public decimal? Takeover { get; set; }
        public decimal? Issue { get; set; }
        public decimal? AnStock { get; set; }
        /// <summary>
        /// AcStockEndValue is a decimal despite its Ac prefix, while AcStockValue below is a
        /// string.
        /// </summary>
        public decimal? AcStockEndValue { get; set; }
        public decimal? StockRunningTotal { get; set; }
        /// <summary>
        /// AnValue and AnPrice are non-nullable and read as 0 when not set.
        /// </summary>
        public decimal AnValue { get; set; }
        public decimal AnPrice { get; set; }
        public string? AcStockValue { get; set; }
        public string? SetItemSerialNo { get; set; }
    }
}
