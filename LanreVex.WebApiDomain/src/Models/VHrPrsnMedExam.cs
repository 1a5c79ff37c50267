namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_PrsnMedExam, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrPrsnMedExam
    {
        public string AcWorker { get; set; }
        public int AnId { get; set; }
        public DateTime? AdMedExamDate { get; set; }
        public string AcPassed { get; set; }
        public string AcMedExamType { get; set; }
        public string AcPerformer { get; set; }
        public string AcMedExamResult { get; set; }
        public int? AnPeriodical { get; set; }
        public DateTime? AdMedExamNext { get; set; }
        public string AcNote { get; set; }
        public string AcMedExamNotes { get; set; }
        public string AcDecree { get; set; }
        public string AcSugMeasure { get; set; }
        public string AcResponsable { get; set; }
        public string AcJob { get; set; }
        public string AcDept { get; set; }
    }
}
