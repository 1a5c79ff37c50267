/*
 * Subject data for a PDF: subject, key, post, contact person and a result string.
 */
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
