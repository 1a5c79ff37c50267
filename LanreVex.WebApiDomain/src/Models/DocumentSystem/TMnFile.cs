/*
 * Entity for a file stored against a document, recording its guid, name, extension, size and info
 * text, and who created and last changed it.
 */
using System;

using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models.DocumentSystem {
    public class TMnFile {
        public int AnQid { get; set; }
        public int AnDocumentQid { get; set; }
        public Guid AcFileGuid { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        /// <summary>
        /// No ForeignKey attribute ties this navigation or AnUserChgNavigation to a property in
        /// this class, and both point to VPaSysUsersSelect.
        /// </summary>
        public VPaSysUsersSelect AnUserInsNavigation { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public VPaSysUsersSelect AnUserChgNavigation { get; set; }
        public string AcFileName { get; set; }
        /// <summary>
        /// A nullable int, so a size may be absent, and the value is bounded by int.MaxValue.
        /// </summary>
        public int? AnFileSize { get; set; }
        public string AcInfo { get; set; }
        public string AcFileNameExt { get; set; }
        public TMnDocuments AnDocument { get; set; }
    }
}
