/*
 * Links a record named by AcKey and AcClassName to one TMnDocuments row. AnDocumentQid is
 * non-nullable, so every link names a document, and the [ForeignKey] attribute makes it the key
 * behind AnDocument, which stays null until assigned or loaded.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using LanreVex.WebApiDomain.Models.DocumentSystem;

namespace LanreVex.WebApiDomain.Models
{
    public class TMnLinkMnemoAny
    {
        public int AnQid { get; set; }

        public string AcKey { get; set; }

        public int AnDocumentQid { get; set; }

        public string AcClassName { get; set; }

        public DateTime? AdTimeIns { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdTimeChg { get; set; }

        public int? AnUserChg { get; set; }

        [ForeignKey("AnDocumentQid")]
        public TMnDocuments AnDocument { get; set; }
    }
}
