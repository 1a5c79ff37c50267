/*
 * Request to create a document from a template, with no validation. The attachment appears as both
 * an int id and a string guid, and DocumentTypeId is a string, unlike the int ids.
 */
using System.ComponentModel.DataAnnotations;
using LanreVex.WebApi.Contracts.Common;

namespace LanreVex.WebApi.Contracts.Cases
{
    public class CreateDocumentFromTemplateRequest
    {
        public int AttachmentId { get; set; }

        public string AttachmentGuid { get; set; }

        public int DocumentQId { get; set; }

        public int ClassificationId { get; set; }

        public string DocumentTypeId { get; set; }

        public string ClassificationName { get; set; }

        public string Case { get; set; }

        public string Filename { get; set; }
    }
}
