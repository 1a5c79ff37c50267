namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetSubjType, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetSubjType
    {
        public int AnQid { get; set; }
        public string AcSubjType { get; set; }
        public string AcName { get; set; }
        public string AcType { get; set; }
        public string AcActive { get; set; }
    }
}
