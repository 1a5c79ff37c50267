/*
 * Holds a document and its attached files as plain data with no behavior. PaDocument reaches its
 * files through a Files list of PaFile, and each PaFile points back to its document by both a
 * numeric and a string key.
 */
using Email;
using FileHelper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Sqlz.Queries;
using LanreVex.WebApi.Libs;
using System;
using System.Collections.Generic;
using System.Dynamic;

namespace LanreVex.WebApi.Contracts
{
    public class PaFile
    {
        public int Id { get; set; }
        public int DocumentKey { get; set; }
        public string DocumentAcKey { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The whole file content is held in memory in this array.
        /// </summary>
        public byte[] ByteArray { get; set; }
		public int AttachmentId { get; set; }
		public string AttachmentGuid { get; set; }
		public string DocumentAcKeyDisplay { get; set; }
    }

    public class PaDocument
    {
        public int Id { get; set; }
        public string AcKey { get; set; } 
        public string Note { get; set; } 
        public string Subject { get; set; }
		public string SubjectName { get; set; }
		public int? ClerkId { get; set; }
        public string Clerk { get; set; }
        public string Status { get; set; }
		public string StatusName { get; set; }
		/// <summary>
		/// Date is required and defaults to DateTime.MinValue when not set, while DateDue may be
		/// null.
		/// </summary>
		public DateTime Date { get; set; }
        public DateTime? DateDue { get; set; }
        public int? ClassificationId { get; set; }
        public string ClassificationType { get; set; }
        public string Classification { get; set; }
        public string DocType { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// Files and Metadata start as null, so callers must assign a list before adding to it.
        /// </summary>
        public List<PaFile> Files { get; set; }
        public List<PaTaskMetadata> Metadata { get; set; }
        public string PackageTitle { get; set; }
        public bool HasTasks { get; set; }
        public string DocTypeDMS { get; set; }
        public string Title { get; set; }
    }
}
