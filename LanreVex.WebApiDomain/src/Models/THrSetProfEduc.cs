namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetProfEduc, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetProfEduc
    {
        public string AcCode { get; set; }
        public string AcName { get; set; }
        public string AcProfEducLvl { get; set; }
    }
}
