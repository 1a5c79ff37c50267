namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the tHRSetDocTypeTrvlExp result set, with the fields the context and its callers use.
    /// </summary>
    public partial class tHRSetDocTypeTrvlExp
    {
        public int AnQId { get; set; }
        public string AcName { get; set; }
        public int AnType { get; set; }
        public int? AnTrvlType { get; set; }
        public string AcTrvlNotForPay { get; set; }
        public string AcDocType { get; set; }
        public string AcActive { get; set; }
        public string AcTrvlET { get; set; }
        public string AcAcctDB { get; set; }
    }
}
