/*
 * Describes a mailbox record with name, subject, type, direction, a Guid and audit stamps,
 * optionally tied to a classification and a login. Both foreign keys are nullable, so either link
 * may be absent, and then its navigation stays null.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class TMnMailbox
    {
        public int AnQid { get; set; }

        public string AcName { get; set; }

        public string AcSubject { get; set; }

        public string AcType { get; set; }

        public int? AnDirection { get; set; }

        public DateTime? AdTimeIns { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdTimeChg { get; set; }

        public int? AnUserChg { get; set; }

        public Guid AcGuid { get; set; }

        public string AcIcon { get; set; }

        public int? AnClassificationQid { get; set; }

        public int? AnLoginsQid { get; set; }

        public string AcIdentify { get; set; }

        /// <summary>
        /// The type is written with its full namespace because this file imports only System and
        /// DataAnnotations.Schema.
        /// </summary>
        [ForeignKey("AnClassificationQid")]
        public LanreVex.WebApiDomain.Models.DocumentSystem.TMnSetClassification ClassificationNavigation { get; set; }

        [ForeignKey("AnLoginsQid")]
        public TPaLogins LoginNavigation { get; set; }
    }
}
