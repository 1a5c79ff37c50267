namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetOccup, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetOccup
    {
        public string? AcEducation { get; set; }
        public string AcName { get; set; }
        public string? AcOccup { get; set; }
    }
}
