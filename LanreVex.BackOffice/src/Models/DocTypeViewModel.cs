/*
 * Holds the settings of one document type as a flat set of auto-properties with no logic of its
 * own: identifiers and names, default warehouse, parties and department, fiscalization switches
 * and endpoints, linked document types, rounding amounts and text codes. Nothing here validates
 * the fields or relates them to each other, so each value is only what the filling code set.
 * Members left unset keep C# defaults: null for strings, false for flags, 0 for the decimal
 * rounding members and null for Classification. A fresh instance therefore reads as every option
 * turned off.
 */
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class DocTypeViewModel
    {
        public string Id { get; set; }
        public string IdView { get; set; }
        public string Value { get; set; }
        public string Name { get; set; }

        public string Warehouse { get; set; }
        public string Receiver { get; set; }
        public string ThirdPerson { get; set; }
        public string Department { get; set; }
        public bool ISObligDept { get; set; }
        public bool CanFiscalize { get; set; }

        public string DefaultNote { get; set; }
        public string PayMethod { get; set; }

        public bool ShowDoc1 { get; set; }
        public bool ShowDoc2 { get; set; }
        public string Doc1 { get; set; }
        public string Doc2 { get; set; }

        public string Issuer { get; set; }
        public string IssuerName { get; set; }
        public string ReceiverName { get; set; }

        public string FiscalWorkplaceId { get; set; }
        /// <summary>
        /// The close date is kept as text, so binding accepts any string and no date parsing
        /// happens in this model; code reading it has to parse it.
        /// </summary>
        public string FiscalWorkplaceCloseDate { get; set; }
        public string FiscalWorkplaceCloseType { get; set; }

        public string DocTypeAssmbly { get; set; }
        public string DocTypeDms { get; set; }
        public string DocTypeCashReg { get; set; }
        public string DocTypeCancel { get; set; }

        public string TypeOfDoc { get; set; }

        /// <summary>
        /// Nullable so that "no classification chosen" (null) stays distinct from an id of 0;
        /// ClassificationName is a separate string and is not kept in step with it here.
        /// </summary>
        public int? Classification { get; set; }
        public string ClassificationName { get; set; }

        public bool FiscAll { get; set; }
        public bool IsInternal { get; set; }
        public bool IsObligCostDrv { get; set; }
        public bool AllowZeroTotal { get; set; }
        public bool CheckPositionPriceQty { get; set; }

        public bool IsInitialized { get; set; }
        public bool FiscTraining { get; set; }

        public string PinUrlLPFR { get; set; }
        public string AttentionUrlPFR { get; set; }

        public bool IsOrderCalendar { get; set; }
        public string Archive { get; set; }
        public string DefaultReport { get; set; }

        public string EInvoiceExportType2 { get; set; }
        public bool CheckIdentDpl { get; set; }
        /// <summary>
        /// The rounding members are decimals here, while InvoiceViewModel declares RoundT and
        /// RoundPrice as int, so copying them across needs an explicit cast that drops any
        /// fraction, for example (int)2.7m gives 2.
        /// </summary>
        public decimal RoundT { get; set; }
        public decimal RoundValue { get; set; }
        public decimal RoundPrice { get; set; }
        public decimal RoundTfc { get; set; }
        public decimal RoundValueOc { get; set; }
        public string SetOf { get; set; }
        public bool AutoInvoSerialNo { get; set; }

        public string AcEnterSns { get; set; }
        public string AcEnterSnk { get; set; }
        public string AcEnterSnp { get; set; }
        public string AcEnterSne { get; set; }
        public string AcEnterSno { get; set; }

        public string DocTypeTipFiscalization { get; set; }
        public bool DisplayProtocol { get; set; }
        public bool CheckLinkDoc { get; set; }
    }
}
