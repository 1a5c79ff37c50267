/*
 * Holds one content field and its value, together with the template's name and QId.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class TemplateContentInfo
    {
        public string? ContentField { get; set; }
        public string ContentValue { get; set; }
        public string? TemplateName { get; set; }
        public int TemplateQId { get; set; }
    }
}
