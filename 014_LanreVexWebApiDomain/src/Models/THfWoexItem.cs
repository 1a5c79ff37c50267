namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHF_WoexItem, with the columns the context and its callers use.
    /// </summary>
    public partial class THfWoexItem
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
    }
}
