namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_LookEmployedFrom, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrLookEmployedFrom
    {
        public string AcWorker { get; set; }
        public string AcRegNo { get; set; }
        public string AcSurname { get; set; }
        public string AcName { get; set; }
        public string AcUcn { get; set; }
        public string AcTaxId { get; set; }
        public string AcJob { get; set; }
        public string AcDept { get; set; }
        public DateTime? AdDateExit { get; set; }
        public decimal? AnQIdGDPRLogP { get; set; }
    }
}
