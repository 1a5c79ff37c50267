namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetItemFormula, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetItemFormula
    {
        public string AcCode { get; set; }
        public string AcName { get; set; }
        public string AcFormula { get; set; }
    }
}
