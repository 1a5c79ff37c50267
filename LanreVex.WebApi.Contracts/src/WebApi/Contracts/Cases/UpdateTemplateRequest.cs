/*
 * Request naming an attachment by int id and a document by int key.
 */
using System.ComponentModel.DataAnnotations;
using LanreVex.WebApi.Contracts.Common;

namespace LanreVex.WebApi.Contracts.Cases
{
    public class UpdateTemplateRequest
    {
        public int AttachmentId { get; set; }
        public int DocumentKey { get; set; }
    }
}
