/*
 * A stored file with its bytes, size, attachment id and GUID string, and the keys of its owning
 * document. It also carries creation and modification audit data, each as both a user id and a
 * user name.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PoaFile
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public byte[] ByteArray { get; set; }
        public int AttachmentId { get; set; }
        /// <summary>
        /// AttachmentGuid is a string, unlike the Guid-typed Guid field in Storage.
        /// </summary>
        public string AttachmentGuid { get; set; }
        public int DocumentKey { get; set; }
        public string DocumentAcKey { get; set; }
        public string DocumentAcKeyView { get; set; }
        public int FileSize { get; set; }
        public DateTime? DateCreated { get; set; }
        public int? UserCreatedId { get; set; }
        public string UserCreated { get; set; }
        public DateTime? DateModified { get; set; }
        public int? UserModifiedId { get; set; }
        public string UserModified { get; set; }
    }
}
