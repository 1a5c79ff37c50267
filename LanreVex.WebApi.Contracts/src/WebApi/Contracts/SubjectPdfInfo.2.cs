/*
 * Carries a subject, a document key, a post space, a contact person and a result, all as plain
 * strings.
 */
using LanreVex.WebApi.Common;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class SubjectPdfInfo
    {
        public string Subject { get; set; }
        public string AcKey { get; set; }
        public string PostSpace { get; set; }
        public string ContactPrsn { get; set; }
        public string Result { get; set; }
    }
}
