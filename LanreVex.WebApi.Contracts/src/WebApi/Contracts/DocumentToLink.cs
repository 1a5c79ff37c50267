/*
 * Document offered for linking: key, display key, subject, subject name and table name.
 */
namespace LanreVex.WebApi.Contracts
{
    public class DocumentToLink
    {
        public string AcKey { get; set; }

        public string AcKeyView { get; set; }

        public string Subject { get; set; }

        public string SubjectName { get; set; }

        public string TableName { get; set; }
    }
}
