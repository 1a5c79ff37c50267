namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vPA_SetDocTypeSec, with the columns the context and its callers use.
    /// </summary>
    public partial class VPaSetDocTypeSec
    {
        public string AcDocType { get; set; }
        public string AcNewDocForEachPackage { get; set; }
        public string AcSetOf { get; set; }
        public string AcEvidence { get; set; }
        public string AcType { get; set; }
        public string AcDocTypeView { get; set; }
        public string AcName { get; set; }
        public string AcShortDocName { get; set; }
        public string AcIsDoc { get; set; }
        public string AcIssuer { get; set; }
        public string AcReceiver { get; set; }
        public string AcWorkPlace { get; set; }
        public string AcFiscalDevice { get; set; }
        public string AcDefNote { get; set; }
        public string AcIsInternalMovmnt { get; set; }
        public string AcAutoInvoSerialNo { get; set; }
        public int? AnClassificationId { get; set; }
        public string AcDocTypeDms { get; set; }
        public string AcDocTypeCashReg { get; set; }
        public string AcDocTypeStorno { get; set; }
        public string AcDefaultReport { get; set; }
        public string AcFiscTraining { get; set; }
        public string AcDocTypeAssmbly { get; set; }
        public string AcDocTypeRef { get; set; }
        public string AcPrsn3 { get; set; }
        public string AcFiscalNote1 { get; set; }
        public string AcFiscalNote2 { get; set; }
        public string AcIssuerName { get; set; }
        public string AcReceiverName { get; set; }
        public string AcDocTypeWaste { get; set; }
        public string AcWorkerTrvl { get; set; }
        public string AcFiscalDocs { get; set; }
        public string AcPayOrdPurpose2 { get; set; }
        public string AcPayOrdPurpose2Ref { get; set; }
        public string AcPayOrdBankAcctDebitor3Ref { get; set; }
        public string AcPayOrdBankAcctDebitor2 { get; set; }
        public string AcLinkDocName1 { get; set; }
        public string AcLinkDocName2 { get; set; }
        public decimal AnRoundValue { get; set; }
        public decimal AnRoundValueOc { get; set; }
        public decimal AnRoundT { get; set; }
        public decimal AnRoundTfc { get; set; }
        public decimal AnRoundPrice { get; set; }
        public string AcReference { get; set; }
        public string AcUpnRfcode { get; set; }
        public string AcPayOrdPlaceDate { get; set; }
        public string AcPayMethod { get; set; }
        public string AcDept { get; set; }
    }
}
