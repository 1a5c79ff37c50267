namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_SetSubjTrvl, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeSetSubjTrvl
    {
        public string AcAddress { get; set; }
        public string AcName2 { get; set; }
        public string AcPost { get; set; }
        public string AcSubject { get; set; }
        public string AcCountry { get; set; }
        public string AcName3 { get; set; }
        public string AcRegNo { get; set; }
        public string AcSubjTypeBuyer { get; set; }
        public string AcSubjTypeSupp { get; set; }
        public string AcVatcodePrefix { get; set; }
        public string AcCity { get; set; }
        public string AcCode { get; set; }
        public string AcPhone { get; set; }
        public string AcActivityCode { get; set; }
    }
}
