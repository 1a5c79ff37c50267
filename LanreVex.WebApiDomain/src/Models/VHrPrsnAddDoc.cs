namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_PrsnAddDoc, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrPrsnAddDoc
    {
        public int AnQid { get; set; }
        public string AcWorker { get; set; }
        public string AcActive { get; set; }
        public string AcCategory { get; set; }
        public int AnId { get; set; }
        public string AcType { get; set; }
        public string AcNumber { get; set; }
        public string AcSerialNo { get; set; }
        public string AcIssuer { get; set; }
        public string AcCityIssue { get; set; }
        public DateTime? AdDateIssue { get; set; }
        public DateTime? AdDateValid { get; set; }
        public string AcNote { get; set; }
        public string AcInsuredNo { get; set; }
        public string AcTypeName { get; set; }
    }
}
