namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the ThrJob result set, with the fields the context and its callers use.
    /// </summary>
    public partial class ThrJob
    {
        public string acDeptId { get; set; }
        public string acName { get; set; }
        public string acName2 { get; set; }
        public string acNameSuperior { get; set; }
        public string acActive { get; set; }
        public int anQId { get; set; }
    }
}
