using System;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_SetDocAttachM2: a text attachment of a document (AcKey, AcType), or of
    /// one of its lines (AcLink, the line's table, and AcLinkGuid, its GUID).
    /// </summary>
    public partial class VHeSetDocAttachM2
    {
        public string AcKey { get; set; }
        public string AcType { get; set; }
        public string AcLink { get; set; }
        public Guid? AcLinkGuid { get; set; }
        public string AcName { get; set; }
        public string AcText { get; set; }
    }
}
