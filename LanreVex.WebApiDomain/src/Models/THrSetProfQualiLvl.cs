namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetProfQualiLvl, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetProfQualiLvl
    {
        public string AcCode { get; set; }
        public string AcName { get; set; }
    }
}
