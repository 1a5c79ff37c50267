/*
 * Carries a document key as a string, form class and template names, and a nullable timeout.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PreparePantheonModel
    {
        public string At { get; set; }

        public string DocumentKey { get; set; }

        public string FormClassName { get; set; }

        public string FormTemplateName { get; set; }

        public int? TimeOut { get; set; }
    }
}
