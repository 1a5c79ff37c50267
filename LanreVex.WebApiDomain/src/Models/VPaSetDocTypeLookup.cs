namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vPA_SetDocTypeLookup, with the columns the context and its callers use.
    /// </summary>
    public partial class VPaSetDocTypeLookup
    {
        public string AcIsInternalMovmnt { get; set; }
        public string AcDocType { get; set; }
        public string AcDocTypeView { get; set; }
        public string AcSetOf { get; set; }
        public string AcType { get; set; }
        public string AcName { get; set; }
    }
}
