using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Web;

namespace LanreVex.BackOffice.Models
{
    /// <summary>
    /// Cash register document screen. The ready-made text fields carry labels already resolved, so
    /// the view never has to translate the enums itself.
    /// </summary>
    public class CashTransactionViewModel
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string DocumentTypeText { get; set; }//text for document type in order to avoid multiple enum translations
        public string DocumentStatusText { get; set; }//text for document status in order to avoid multiple enum translations
        public string PaymentMethodText { get; set; }//text for document payment method in order to avoid multiple enum translations
        public string PayId { get; set; }
        public bool IsEditMode { get; set; }

        public CashRegDocument CashRegDocument { get; set; }

        public List<CashRegDocumentItem> Items { get; set; }
        public List<ReportTreeViewModel> ReportTreeViewModel { get; set; }

        /// <summary>
        /// Documents linked to this cash register document, kept as four separate lists, one per
        /// kind of link.
        /// </summary>
        public List<PaMove> LinkMoveCashReg { get; set; }
        public List<PaMove> LinkCashReg { get; set; }
        public List<PaMove> LinkWholesale { get; set; }
        public List<PaMove> LinkTravelOrder { get; set; }
    }
}
