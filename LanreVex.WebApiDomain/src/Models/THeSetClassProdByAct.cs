namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetClassProdByAct, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetClassProdByAct
    {
        public string AcCategory { get; set; }
        public string AcName { get; set; }
    }
}
