/*
 * A lookup row for a document type, with its code, name and optional view form.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class SetDocTypeLookupBasic
    {
        public string? AcDocTypeView { get; set; }
        public string AcDocType { get; set; }
        public string AcName { get; set; }
    }
}
