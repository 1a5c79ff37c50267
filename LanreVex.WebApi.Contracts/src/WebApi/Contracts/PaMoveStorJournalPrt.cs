/*
 * Describes one journal line. Takeover and Issue are non-nullable decimals that default to 0,
 * while AnStock, AcStockEndValue and StockRunningTotal are nullable, so a row can lack them.
 */
using LanreVex.WebApi.Contracts.Enums;
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaMoveStorJournalPrt
    {
        public string AcIdent { get; set; }
        public string AcIdentName { get; set; }
        public string AcWarehouse { get; set; }
        public DateTime AdDate { get; set; }
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string DocTypeType { get; set; }
        /// <summary>
        /// AdTimeIns is a string while AdDate is a DateTime, so the two need different handling
        /// when sorted or compared.
        /// </summary>
        public string AdTimeIns { get; set; }
        public string AcUM { get; set; }
        public string AcSubject { get; set; }
        public string AcSubjectId { get; set; }
        public decimal Takeover { get; set; }
        public decimal Issue { get; set; }
        public decimal? AnStock { get; set; }
        public decimal? AcStockEndValue { get; set; }
        public decimal? StockRunningTotal { get; set; }
        public decimal AnValue { get; set; }
        public decimal AnPrice { get; set; }
        public string AcStockValue { get; set; }
    }
}
