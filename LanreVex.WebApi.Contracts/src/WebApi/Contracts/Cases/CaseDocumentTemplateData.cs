/*
 * Flat carrier of values for filling a case document template, with no logic. Every field is a
 * string except CompanyImage, which holds raw bytes, so DateStart arrives already formatted as
 * text.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.Cases
{
    public class CaseDocumentTemplateData
    {
        public string CaseNumber { get; set; }
        public string CaseStatus { get; set; }
        public string CaseClient { get; set; }
        public string ParentCase { get; set; }
        public string DateStart { get; set; }
        public byte[] CompanyImage { get; set; }
        public string CompanyPrtTextA { get; set; }
        public string PostCodeName { get; set; }

        public string Court { get; set; }

        public string SubjectP { get; set; }

        public string SubjectC { get; set; }
        public string CompanySubject { get; set; }

    }
}
