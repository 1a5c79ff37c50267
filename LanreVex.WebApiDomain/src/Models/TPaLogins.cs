namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tPA_Logins, with the columns the context and its callers use.
    /// </summary>
    public partial class TPaLogins
    {
        public int AnQid { get; set; }
        public string AcName { get; set; }
        public string AcUserName { get; set; }
        public int? AnUserId { get; set; }
        public string AcPassword { get; set; }
        public string AcFormName { get; set; }
    }
}
