/*
 * Update for an attached file, located by attachment id and document key, with a file name,
 * content as Base64 text and as bytes, and PaTaskMetadata entries.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class UpdateFileRequest
    {
        public int AttachmentId { get; set; }
        public int DocumentKey { get; set; }
        public string FileName { get; set; }
        public string Base64Content { get; set; }
        public byte[] FileBytes { get; set; }

        public List<PaTaskMetadata> Metadata { get; set; }
    }
}
