namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tPA_SerialDocNoBgnew, with the columns the context and its callers use.
    /// </summary>
    public partial class TPaSerialDocNoBgnew
    {
        public string AcDocType { get; set; }
    }
}
