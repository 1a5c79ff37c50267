namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_PrsnVacation, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrPrsnVacation
    {
        public string AcWorker { get; set; }
        public int AnYear { get; set; }
        public decimal? AnVacationLOS { get; set; }
        public decimal? AnVacationjob { get; set; }
        public decimal? AnVacationCircum { get; set; }
        public decimal? AnVacationAdditional { get; set; }
        public decimal? AnVacationLastYr { get; set; }
        public decimal? AnVacationKids { get; set; }
        public decimal? AnVacationDisab { get; set; }
        public decimal? AnVacationFormula { get; set; }
        public string AcVacationCalcType { get; set; }
        public string AcName { get; set; }
        public decimal? AnVacationCorr { get; set; }
        public string AcSendedByEMail { get; set; }
        public string AcEMailPayroll { get; set; }
        public decimal? AnVacationLYUnused { get; set; }
        public DateTime? AdVacationDelete { get; set; }
        public DateTime? AdVacationLastYr { get; set; }
        public int AnQId { get; set; }
        public DateTime? AdEMailSend { get; set; }
        public decimal? AnVacationF1 { get; set; }
        public decimal? AnVacationF2 { get; set; }
        public decimal? AnVacationF3 { get; set; }
        public string AcEMailReport { get; set; }
        public decimal? AnVacationPayed { get; set; }
        public decimal? AnDiff { get; set; }
        public decimal? AnSkupajFree_NEW { get; set; }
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
