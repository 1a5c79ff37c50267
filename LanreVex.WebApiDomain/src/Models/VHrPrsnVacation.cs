namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_PrsnVacation, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrPrsnVacation
    {
        public string AcWorker { get; set; }
        public int AnYear { get; set; }
        public int? AnVacationLOS { get; set; }
        public int? AnVacationjob { get; set; }
        public int? AnVacationCircum { get; set; }
        public int? AnVacationAdditional { get; set; }
        public decimal? AnVacationLastYr { get; set; }
        public int? AnVacationKids { get; set; }
        public int? AnVacationDisab { get; set; }
        public int? AnVacationFormula { get; set; }
        public string AcVacationCalcType { get; set; }
        public string AcName { get; set; }
        public int? AnVacationCorr { get; set; }
        public string AcSendedByEMail { get; set; }
        public string AcEMailPayroll { get; set; }
        public decimal? AnVacationLYUnused { get; set; }
        public DateTime? AdVacationDelete { get; set; }
        public DateTime? AdVacationLastYr { get; set; }
        public int AnQId { get; set; }
        public DateTime? AdEMailSend { get; set; }
        public int? AnVacationF1 { get; set; }
        public int? AnVacationF2 { get; set; }
        public int? AnVacationF3 { get; set; }
        public string AcEMailReport { get; set; }
        public int? AnVacationPayed { get; set; }
        public decimal? AnDiff { get; set; }
        public int? AnSkupajFree_NEW { get; set; }
        public decimal? AnSkupaj_NEW { get; set; }
        public decimal? AnSkupajFreeAll_Tmp { get; set; }
        public string AcLocalization { get; set; }
        public string AcWorkerName { get; set; }
        public string AcSurname { get; set; }
        public string AcJob { get; set; }
        public string AcDept { get; set; }
        public string AcActive { get; set; }
        public byte[] AcIcon { get; set; }
    }
}
