namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_PrsnHealth, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrPrsnHealth
    {
        public string AcWorker { get; set; }
        public int AnId { get; set; }
        public int AnQId { get; set; }
        public string AcDisabilityCode { get; set; }
        public string AcDisability { get; set; }
        public string AcCreatonCause { get; set; }
        public DateTime? AdCreatonDate { get; set; }
        public string AcPhysicalMalfunction { get; set; }
        public string AcPhysicalMalfunctionCode { get; set; }
        public string AcPhysicalMalfunctHelpService { get; set; }
        public DateTime? AdInjuryCreatonDate { get; set; }
        public string AcDecision { get; set; }
        public DateTime? AdDateDecision { get; set; }
        public string AcDescr { get; set; }
        public string AcDiseaseCode { get; set; }
        public string AcDiseaseName { get; set; }
        public string AcFoundation { get; set; }
        public string AcResidualAbilityWork { get; set; }
    }
}
