namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_SetItem, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeSetItem
    {
        public int AnQid { get; set; }
        public string AcIdent { get; set; }
        public string Acactive { get; set; }
        public string Acname { get; set; }
        public string Accode { get; set; }
        public string Acum { get; set; }
        public string Acclassif { get; set; }
        public string Acclassif2 { get; set; }
        public string Acsetofitem { get; set; }
        public string Acsupplier { get; set; }
    }
}
