/*
 * Configuration of one cash register device. It holds the document types it uses, fiscalization
 * flags (CanFiscalize, FiscTraining, IsInitialized), a default receiver in PaInvoicePartnerData
 * form and a payment method. It also carries rounding, discount and zero-total rules, workplace
 * and report settings, and two endpoint URLs. It is a plain property bag with no behaviour of its
 * own.
 */
using System.Xml.Serialization;

namespace LanreVex.WebApi.Contracts
{
    public class CashRegisterDevice
    {
        public string AcDocType {get; set;}
        public int AnQid {get; set;}
        public string Name {get; set;}
        public string CashRegAcDocType {get; set;}
        public bool CanFiscalize {get; set;}
        public bool FiscTraining {get; set;}
        public bool IsInitialized {get; set;}
        public PaInvoicePartnerData DefaultReceiver {get; set;}
        public string PayMethod {get; set;}
        public string IssuerId {get; set;}
        public bool FiscalRounding {get; set;}
        public string Department {get; set;}
        public bool CustomerRabatAllowed {get; set;}
        public bool AllowZeroTotal {get; set;}
        public bool CheckPositionPriceQty {get; set;}
        public string WorkPlaceId {get; set;}
        public string DefaultReport {get; set;}
        public string Note {get; set;}
        public string PinUrlLPFR {get; set;}
        public string AttentionUrlPFR {get; set;}
        /// <summary>
        /// Unlike the other flags this one is nullable, so an unset value stays distinct from
        /// false.
        /// </summary>
        public bool? AbPOSFinancialOnly {get; set;}
        public bool DisplayProtocol {get; set;}
        public string DocTypeAdvancePymnt {get; set;}
        public string DocTypeDms {get; set;}
        public string DocTypeClassification {get; set;}
    }
}
