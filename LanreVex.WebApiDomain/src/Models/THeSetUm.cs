namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetUm, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetUm
    {
        public string AcName { get; set; }
        public string AcInterUm { get; set; }
        public string AcUm { get; set; }
        public DateTime AdTimeChg { get; set; }
        public int AnUserChg { get; set; }
        public int AnQid { get; set; }
    }
}
