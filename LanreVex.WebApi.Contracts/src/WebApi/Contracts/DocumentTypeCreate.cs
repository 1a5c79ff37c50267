/*
 * Carries the settings of one document type as plain settable properties with no logic, so any
 * rule about which values fit together lives in the code that reads it. Non-nullable bool and
 * decimal members fall back to false and 0 when left unset, so a sender cannot tell "not given"
 * from "off". The int? members can make that distinction. Every reference-typed member, including
 * the array and the list, starts as null.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class DocumentTypeCreate
    {
        /// <summary>
        /// An int here, whereas PaOrder in this namespace holds AnQid as a string, so copying
        /// between them needs a conversion.
        /// </summary>
        public int AnQid { get; set; }
        public string DocType { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string FiscalWorkplaceId { get; set; }
        public string Note { get; set; }
        public string DefaultNote { get; set; }
        public bool IsCashRegisTip { get; set; }
        public bool CanFiscalize { get; set; }
        public bool FiscAll { get; set; }
        public string FiscalDevice { get; set; }
        public bool Evidence { get; set; }
        public string Type { get; set; }
        public string EInvoiceExportType { get; set; }
        public string EInvoiceExportType2 { get; set; }
        public string PayMethod { get; set; }
        public string PayMethodRefund { get; set; }
        public string FiscalNote1 { get; set; }
        public string FiscalNote2 { get; set; }
        public bool UseFiscalRounding { get; set; }
        /// <summary>
        /// Nullable, so having no default device is null rather than 0.
        /// </summary>
        public int? DefaultFiscalDevice { get; set; }
        public string MachineName { get; set; }
        public bool AllowZeroTotal { get; set; }
        public bool CheckPositionPriceQty { get; set; }
        public string DefaultReport { get; set; }
        public string Name2 { get; set; }
        public bool PrintOpt { get; set; }
        public string Receiver { get; set; }
        public string Issuer { get; set; }
        public string Department { get; set; }
        /// <summary>
        /// Null when not sent, so readers must check before iterating.
        /// </summary>
        public string[] SelectedSerialNumbers { get; set; }
        /// <summary>
        /// The IsOblig flags, ISObligDept among them, are independent bools that default to false;
        /// nothing here enforces any interplay between them.
        /// </summary>
        public bool ISObligDept { get; set; }
        public bool IsObligCostDrv { get; set; }
        public bool IsObligReceiver { get; set; }
        public bool IsObligIssuer { get; set; }
        public bool IsObligReceiver3 { get; set; }
        public bool IsObligIssuer3 { get; set; }
        public bool IsObligPrsn3 { get; set; }
        public bool IsTravelOrder { get; set; }
        /// <summary>
        /// Nothing here ties this list to IsTravelOrder, so it may be filled or null whatever that
        /// flag holds.
        /// </summary>
        public List<TravelOrderExpenseTypeResponse> Expenses { get; set; }
        public string Worker { get; set; }
        public int? Classification { get; set; }
        public string Archive { get; set; }
        public bool ShowArchive { get; set; }
        public bool FiscTraining { get; set; }
        public string FiscalCheckConnectionServerByDoc { get; set; }
        public string FiscalServerByDoc { get; set; }
        public string FiscalTaxServerByDoc { get; set; }
        public bool IsLPFREnabled { get; set; }
        public bool IsOrderCalendar { get; set; }
        public int? AnQIDCert { get; set; }
        public string DocTypeESLOG { get; set; }
        public bool CheckIdentDpl { get; set; }
        public string DocTypeForPOS { get; set; }
        public string DocTypeTipFiscalization { get; set; }
        /// <summary>
        /// A decimal keeps exact cents; unset it reads as 0, which this type cannot tell apart from
        /// an explicit 0.
        /// </summary>
        public decimal MaximumCashAmount { get; set; }
        public string SetOf { get; set; }
        public string DocTypeCompGds { get; set; }
        public bool NewDocForEachPackage { get; set; }
        public string ReceiverName { get; set; }
        public string IssuerName { get; set; }
        public string Name3 { get; set; }
        public string Prsn3 { get; set; }
        /// <summary>
        /// Two link slots, each a name with its own bool, set independently of each other.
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
        /// <summary>
        /// The Fill members are strings rather than flags, so the values they accept are decided by
        /// whoever reads them.
        /// </summary>
        public string FillPrice { get; set; }
        public string FillPurPrice { get; set; }
        public string FillPCDept { get; set; }
        public string DocTypeRef { get; set; }
        public string DocTypeWaste { get; set; }
        /// <summary>
        /// TypeDoc, TypeOfDoc, Type and DocType are four separate strings, and nothing here keeps
        /// them in agreement.
        /// </summary>
        public string TypeDoc { get; set; }
        public string TypeOfDoc { get; set; }

    }
}
