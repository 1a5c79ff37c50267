namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHF_SetScrap, with the columns the context and its callers use.
    /// </summary>
    public partial class THfSetScrap
    {
        public string AcKey { get; set; }
        public int AnQid { get; set; }
        public string AcName { get; set; }
        public bool AbActive { get; set; }
    }
}
