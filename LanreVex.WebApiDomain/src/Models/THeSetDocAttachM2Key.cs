using System;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// The key by which the text attachments of a document or of its line are selected.
    /// </summary>
    public class THeSetDocAttachM2Key
    {
        public string AcKey { get; set; }
        public string AcType { get; set; }
        public string AcLink { get; set; }
        public Guid? AcLinkGuid { get; set; }
    }
}
