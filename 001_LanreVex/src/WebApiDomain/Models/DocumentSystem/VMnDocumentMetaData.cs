/*
 * Read shape for document metadata. It repeats every TMnDocumentMetaData column except AcValue2
 * and adds descriptor fields such as AnSequence, AcVarName, AcDisplayName and AcMandatory, so one
 * row carries a value together with those descriptors.
 */
namespace LanreVex.WebApiDomain.Models.DocumentSystem
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public partial class VMnDocumentMetaData
    {
        public int AnQid { get; set; }
        public int AnDocumentQid { get; set; }
        [ForeignKey("AnDocumentQid")]
        public TMnDocuments AnDocument { get; set; }
        public Nullable<int> AnTaskInstId { get; set; }
        public string AcValue { get; set; }
        public Nullable<System.DateTime> AdTimeIns { get; set; }
        public Nullable<int> AnUserIns { get; set; }
        public Nullable<System.DateTime> AdTimeChg { get; set; }
        public Nullable<int> AnUserChg { get; set; }
        public int AnClassificationMetaQid { get; set; }
        public int AnUserId { get; set; }
        public Nullable<int> AnSequence { get; set; }
        public string AcVarName { get; set; }
        public string AcDisplayName { get; set; }
        public string AcHint { get; set; }
        public string AcSetter { get; set; }
        /// <summary>
        /// AcMandatory and AcVisible are strings rather than bool, so any check must compare text,
        /// and this class does not restrict their values.
        /// </summary>
        public string AcMandatory { get; set; }
        public string AcDefaultValue { get; set; }
        public string AcSetterDataType { get; set; }
        public string AcVisible { get; set; }
    }
}
