namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHF_SetResurs, with the columns the context and its callers use.
    /// </summary>
    public partial class THfSetResurs
    {
        public string AcKey { get; set; }
        public string AcName { get; set; }
        public int AnQid { get; set; }
        public string AcStatus { get; set; }
        public string AcParent { get; set; }
    }
}
