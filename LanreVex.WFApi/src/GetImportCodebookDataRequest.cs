/*
 * Holds the request flags plus form class names, report keys and template names in three numbered
 * sets. The first set has no suffix, the second has no template name, and the third adds a
 * nullable modal flag.
 */
namespace LanreVex.WFApi.Contracts
{
    public class GetImportCodebookDataRequest
    {
        public bool PrepareForm { get; set; }
        public bool PrintEngine { get; set; }
        public string FormClassName { get; set; }
        public string ReportKey { get; set; }
        public string FormTemplateName { get; set; }
        public string FormClassName2 { get; set; }
        public string ReportKey2 { get; set; }
        public string FormClassName3 { get; set; }
        public string ReportKey3 { get; set; }
        public string FormTemplateName3 { get; set; }
        public bool? IsModal3 { get; set; }
    }
}
