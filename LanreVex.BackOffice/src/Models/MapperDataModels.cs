using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    /// <summary>A user as sent to the WebApi to create or update it; UserRights holds the checked rights' Ids.</summary>
    public class SELTATIXUserCreateOrUpdate
    {
        public bool PaWeb { get; set; }
        public string[] UserRights { get; set; }
        public string Prefix { get; set; }
        public int? ContactQId { get; set; }
        public string Contact { get; set; }
        public string UserLicence { get; set; }
        public bool CanConnectToExistingSqlLogin { get; set; }
    }

    /// <summary>A row of the current stock print.</summary>
    public class PaMovePageActStockPrt
    {
        public string AcIdent { get; set; }
        public string AcCurrency { get; set; }
        public decimal? AnStockQty { get; set; }
        public decimal? AnRetailPrice { get; set; }
        public decimal? AnSalePrice { get; set; }
        public decimal? AnLastPrice { get; set; }
        public string IdentUnit { get; set; }
        public string IdentName { get; set; }
        public decimal? AnValue { get; set; }
        public string AcWarehouse { get; set; }
        public decimal? AnWSPrice { get; set; }
        public decimal? AnWSPrice2 { get; set; }
    }

    /// <summary>A row of the storage journal print, its date as text.</summary>
    public class PaMoveStorJournalPage
    {
        public string AcIdent { get; set; }
        public decimal? AcStockEndValue { get; set; }
        public decimal AnPrice { get; set; }
        public string AcUM { get; set; }
        public string AcIdentName { get; set; }
        public string AcSubject { get; set; }
        public string AcSubjectId { get; set; }
        public string AcWarehouse { get; set; }
        public string AdDate { get; set; }
        public string AcStockValue { get; set; }
        public decimal AnValue { get; set; }
    }

    /// <summary>A new price change as sent to the WebApi.</summary>
    public class PriceChangeInit
    {
        public List<PriceChangePositionViewModel> Items { get; set; }
        public string Doc1 { get; set; }
    }

    /// <summary>A price change update as sent to the WebApi.</summary>
    public class PriceChangeUpdate
    {
        public List<PriceChangePositionViewModel> Items { get; set; }
        public string Doc1 { get; set; }
    }
}
