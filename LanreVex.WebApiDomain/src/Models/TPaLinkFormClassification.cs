namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tPA_LinkFormClassification, with the columns the context and its callers use.
    /// </summary>
    public partial class TPaLinkFormClassification
    {
        public string AcClassName { get; set; }
        public string AcDocType { get; set; }
        public int AnClassificationId { get; set; }
    }
}
