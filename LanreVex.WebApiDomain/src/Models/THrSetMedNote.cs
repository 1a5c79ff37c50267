namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetMedNote, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetMedNote
    {
        public string AcName { get; set; }
        public decimal? AnInspectNoteId { get; set; }
    }
}
