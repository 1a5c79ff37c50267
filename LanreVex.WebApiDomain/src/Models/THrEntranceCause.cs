namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_EntranceCause, with the columns the context and its callers use.
    /// </summary>
    public partial class THrEntranceCause
    {
        public string AcKey { get; set; }
        public string AcName { get; set; }
    }
}
