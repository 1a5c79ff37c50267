/*
 * Requests a document with its metadata and files; DocumentKey and ClassificationId are nullable
 * so they can be left out, and Files stays null until assigned.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class CreateDocumentAndConnection
    {
        public string AcKey { get; set; }

        public string DocType { get; set; }

        public string Subject { get; set; }

        public string Title { get; set; }

        public string Status { get; set; }

        public int? DocumentKey { get; set; }

        public int? ClassificationId { get; set; }

        public List<PaFile> Files { get; set; }
    }
}
