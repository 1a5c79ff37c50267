namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the ThrParam result set, with the fields the context and its callers use.
    /// </summary>
    public partial class ThrParam
    {
        public string acShowWorker { get; set; }
        public string acProvisionSignedBy { get; set; }
        public string acDirector { get; set; }
        public string acCapWrk01 { get; set; }
        public string acCapWrk03 { get; set; }
        public string acCapWrk04 { get; set; }
        public string acCapWrk05 { get; set; }
        public string acCapWrk06 { get; set; }
        public string acCapWrk07 { get; set; }
        public string acCapWrk22 { get; set; }
        public string acCapWrk23 { get; set; }
        public string acCapWrk24 { get; set; }
        public string acCapWrk25 { get; set; }
        public string acCapWrk26 { get; set; }
        public string acCapWrk27 { get; set; }
        public string acVacationCurrentYear { get; set; }
        public int? anVacationYr { get; set; }
        public double? anWorkingHours { get; set; }
    }
}
