namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetTermType, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetTermType
    {
        public string AcName { get; set; }
    }
}
