/*
 * Holds a document key, form class and template names, an At string and an optional timeout.
 */
namespace LanreVex.WFApi.Contracts
{
    public class PreparePantheonRequest
    {
        public string At { get; set; }
        public string DocumentKey { get; set; }
        public string FormClassName { get; set; }
        public string FormTemplateName { get; set; }
        public int? TimeOut { get; set; }
    }
}
