namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_PrsnFuncKnow, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrPrsnFuncKnow
    {
        public string AcWorker { get; set; }
        public int AnId { get; set; }
        public string AcFuncKnow { get; set; }
        public string AcPassedTest { get; set; }
        public DateTime? AdDate { get; set; }
        public string AcDuration { get; set; }
        public double AnFee { get; set; }
        public int? AnPeriodical { get; set; }
        public DateTime? AdNextIDate { get; set; }
        public string AcPerformer { get; set; }
        public string AcOccup { get; set; }
        public string AcUnit { get; set; }
        public string AcDescr { get; set; }
        public string AcRating { get; set; }
        public string AcUrl { get; set; }
        public string AcType { get; set; }
        public int AnQId { get; set; }
        public string AcPrimCurrency { get; set; }
        public string AcSurname { get; set; }
        public string AcName { get; set; }
        public string AcPatronymic { get; set; }
        public byte[] AcIcon { get; set; }
    }
}
