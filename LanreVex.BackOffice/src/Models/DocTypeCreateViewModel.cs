/*
 * Create and edit form for a document type. It holds identity fields, fiscalization settings,
 * obligation flags, linked document names, travel order expenses, classification and archive
 * choices, and document types for POS, tips and related flows. It is a plain property bag with no
 * constructor. Until a caller fills it, every list is null, every bool is false, every nullable is
 * null and every number is zero.
 */
using LanreVex.BackOffice.Enums;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class DocTypeCreateViewModel
    {
        public int AnQid { get; set; }
        public string Id { get; set; }
        public string IdView { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string FiscalWorkplaceId { get; set; }
        public string Note { get; set; }
        public string DefaultNote { get; set; }
        public bool CanFiscalize { get; set; }
        public bool FiscAll { get; set; }
        public string FiscalDevice { get; set; }
        public bool Evidence { get; set; }
        public string Type { get; set; }
        public string TypeOfDoc { get; set; }
        public string EInvoiceExportType { get; set; }
        public string EInvoiceExportType2 { get; set; }
        public string SetOf { get; set; }
        public string PayMethod { get; set; }
        public string PayMethodRefund { get; set; }
        public string FiscalNote1 { get; set; }
        public string FiscalNote2 { get; set; }
        public bool UseFiscalRounding { get; set; }
        /// <summary>
        /// DefaultFiscalDevice and AnQIDCert are nullable, so a missing selection is null rather
        /// than zero.
        /// </summary>
        public int? DefaultFiscalDevice { get; set; }
        public string MachineName { get; set; }
        public string DefaultReport { get; set; }
        public int? AnQIDCert { get; set; }
        public string CertSerialNumber { get; set; }
        public bool IsEdit { get; set; }
        public bool ShowFiscalizeOptions { get; set; }
        public bool AllowZeroTotal { get; set; }
        public bool CheckPositionPriceQty { get; set; }
        public bool IsCashRegisTip { get; set; }
        public bool IsOrderCalendar { get; set; }
        public string Name2 { get; set; }
        public bool PrintOpt { get; set; }
        public string Receiver { get; set; }
        public string Issuer { get; set; }
        public string Department { get; set; }
        /// <summary>
        /// SelectedSerialNumbers is a list of strings and SerialNumbers a list of dropdown entries.
        /// Neither is initialized here, so views must handle null.
        /// </summary>
        public List<string> SelectedSerialNumbers { get; set; }
        public List<DropdownModel> SerialNumbers { get; set; }
        /// <summary>
        /// ISObligDept, IsObligCostDrv, IsObligReceiver and IsObligIssuer are four separate flags.
        /// The first one has an uppercase prefix, which must be matched exactly when referenced
        /// from C# or Razor code.
        /// </summary>
        public bool ISObligDept { get; set; }
        public bool IsObligCostDrv { get; set; }
        public bool IsObligReceiver { get; set; }
        public bool IsObligIssuer { get; set; }
        public bool IsTravelOrder { get; set; }
        /// <summary>
        /// Expenses uses the travel order expense response contract directly.
        /// </summary>
        public List<TravelOrderExpenseTypeResponse> Expenses { get; set; }
        public string Worker { get; set; }
        /// <summary>
        /// Classification is a nullable int and Archive is a string. Each has a companion FullName
        /// string.
        /// </summary>
        public int? Classification { get; set; }
        public string ClassificationFullName { get; set; }
        public string Archive { get; set; }
        public string ArchiveFullName { get; set; }
        public bool ShowArchive { get; set; }
        /// <summary>
        /// FiscalType is a nullable enum, so null means no fiscal type is set.
        /// </summary>
        public FiscalTypeRS? FiscalType { get; set; }
        public string FiscalCheckConnectionServerByDoc { get; set; }
        public string FiscalServerByDoc { get; set; }
        public string FiscalTaxServerByDoc { get; set; }
        public bool IsLPFREnabled { get; set; }
        public bool ShowEInvoiceExportType { get; set; }
        public string DocTypeESLOG { get; set; }
        public bool CheckIdentDpl { get; set; }

        /// <summary>
        /// TypeOfDocument comes from a separate contracts namespace and is distinct from the string
        /// properties TypeOfDoc and TypeDoc.
        /// </summary>
        public SELTATIX.Contracts.Enums.TypeOfDocument? TypeOfDocument { get; set; }

        public string DocTypeForPOS { get; set; }
        public string DocTypeNameForPOS { get; set; }
        public string DocTypeTipFiscalization { get; set; }
        public string DocTypeCompGds { get; set; }
        public string DocTypeCompGdsView { get; set; }

        public bool NewDocForEachPackage { get; set; }
        public string ReceiverName { get; set; }
        public string IssuerName { get; set; }
        public string Name3 { get; set; }
        public string Prsn3 { get; set; }
        /// <summary>
        /// Each linked document name has its own flag, IsObligDoc1 or IsObligDoc2. CheckLinkDoc is
        /// a separate flag.
        /// </summary>
        public string LinkDocName1 { get; set; }
        public bool IsObligDoc1 { get; set; }
        public string LinkDocName2 { get; set; }
        public bool IsObligDoc2 { get; set; }
        public bool CheckLinkDoc { get; set; }
        public bool IsDoc { get; set; }
        public bool IsInternalMovmnt { get; set; }
        public bool IsBuyerRMA { get; set; }
        public bool IsSupplRMA { get; set; }
        public bool ISReprieve { get; set; }
        public string FillPrice { get; set; }
        public string FillPurPrice { get; set; }
        public string FillPCDept { get; set; }
        public string TypeDoc { get; set; }
        public string DocTypeRef { get; set; }
        public string DocTypeWaste { get; set; }
        /// <summary>
        /// MaximumCashAmount and IdLength are non-nullable, so both are zero when not set.
        /// </summary>
        public decimal MaximumCashAmount { get; set; }
        public int IdLength { get; set; }
        public bool IsWorkPlaceClosed { get; set; }
        /// <summary>
        /// DocType, DocName1 and DocName2 are separate from Id, LinkDocName1 and LinkDocName2
        /// above.
        /// </summary>
        public string DocType { get; set; }
        public string DocName1 { get; set; }
        public string DocName2 { get; set; }
    }
}
