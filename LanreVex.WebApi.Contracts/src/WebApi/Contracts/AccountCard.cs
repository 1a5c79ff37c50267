using LanreVex.WebApi.Contracts.Enums;
using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Account card sums per currency; BalanceSum is carried as its own field rather than computed
    /// from the debit and credit sums.
    /// </summary>
    public class AccountCardTotals
    {
        public decimal DebitSum { get; set; }
        public decimal CreditSum { get; set; }
        public decimal BalanceSum { get; set; }
        public string Currency { get; set; }
    }

    /// <summary>
    /// One account card posting; property names keep their lowercase prefixes, so the serialized
    /// names match them as they stand.
    /// </summary>
    public class AccountCard
    {
        public string acKey { get; set; }
        public DateTime? adDate { get; set; }
        public string acShortDocName { get; set; }
        /// <summary>
        /// Opis partnera
        /// </summary>
        public string acName2 { get; set; }
        public string acName3 { get; set; }
        public int? anNo { get; set; }
        public string acAcct { get; set; }
        /// <summary>
        /// Opis konta
        /// </summary>
        public string acName { get; set; }
        public string acContraAcct { get; set; }
        public string acSubject { get; set; }
        public string acDoc { get; set; }
        /// <summary>
        /// The document date may differ from the posting date adDate.
        /// </summary>
        public DateTime? adDateDoc { get; set; }
        public string acLinkDoc { get; set; }
        public string acNote { get; set; }
        /// <summary>
        /// Valuta
        /// </summary>
        public string acCurrency { get; set; }
        /// <summary>
        /// Tecaj
        /// </summary>
        public decimal? anFxRate { get; set; }
        /// <summary>
        /// Duguje
        /// </summary>
        public decimal? anDebit { get; set; }
        /// <summary>
        /// Potrazuje
        /// </summary>
        public decimal? anCredit { get; set; }
        public string acDept { get; set; }
        public string acCostDrv { get; set; }
        /// <summary>
        /// Br. sistemskog dokumenta dobavljaca
        /// </summary>
        public string acForeignDoc { get; set; }
        /// <summary>
        /// Datum valute
        /// </summary>
        public DateTime? adDateDue { get; set; }
        /// <summary>
        /// Nullable; null when the posting has no VAT date.
        /// </summary>
        public DateTime? adDateVAT { get; set; }
        /// <summary>
        /// Primarna valuta
        /// </summary>
        public string acPrimCurrency { get; set; }
        /// <summary>
        /// Duguje u primarnoj valuti
        /// </summary>
        public decimal? anValDebit { get; set; }
        /// <summary>
        /// Potrazuje u primarnoj valuti
        /// </summary>
        public decimal? anValCredit { get; set; }
        /// <summary>
        /// Stanje u primarnoj valuti
        /// </summary>
        public decimal? anValBalance { get; set; }
        /// <summary>
        /// Referent
        /// </summary>
        public int? anClerk { get; set; }
        public string acKeyView { get; set; }
        /// <summary>
        /// Status
        /// </summary>
        public int? anSection { get; set; }
        public string acFormName { get; set; }
        /// <summary>
        /// Document number counted within its year, alongside anNo.
        /// </summary>
        public int? anNoByYear { get; set; }
        public int? anQIdGDPRLogS { get; set; }

    }

    /// <summary>
    /// System parameter for the account card; a null DateFrom means no start date is set.
    /// </summary>
    public class AccountCardSysParam
    {
        public DateTime? DateFrom { get; set; }
    }
}
