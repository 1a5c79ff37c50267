/*
 * Classification tree node. Each row can point to a parent through AnTop and lists its children in
 * InverseAnTop, and it can name a clerk and a workflow definition through ForeignKey navigations.
 * Documents refer to it through TMnDocuments.AnClassificationQid.
 */
namespace LanreVex.WebApiDomain.Models.DocumentSystem
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public partial class TMnSetClassification
    {
        /// <summary>
        /// Only this collection is pre-filled, with an empty HashSet, so code can add children to a
        /// new node without a null check.
        /// </summary>
        public TMnSetClassification()
        {
            this.InverseAnTop = new HashSet<TMnSetClassification>();
        }
    
        public int AnQid { get; set; }
        /// <summary>
        /// A null value means the node has no parent. AnTop carries no ForeignKey attribute; its
        /// name plus Id gives this property, which is the pattern Entity Framework conventions use
        /// to find a foreign key.
        /// </summary>
        public Nullable<int> AnTopId { get; set; }
        public string AcType { get; set; }
        public string AcTypeDesc { get; set; }
        public Nullable<int> AnValidValue { get; set; }
        public string AcValidType { get; set; }
        public Nullable<int> AnClerk { get; set; }
        [ForeignKey("AnClerk")]
        public VPaSysUsersSelect AnClerkNavigation { get; set; }
        public string AcNote { get; set; }
        public string AcDocKind { get; set; }
        public Nullable<int> AnCbid { get; set; }
        public Nullable<int> AnCbtopId { get; set; }
        public Nullable<int> AnWorkflowId { get; set; }
        [ForeignKey("AnWorkflowId")]
        public TPaWorkflowDefinition AnWorkflowNavigation { get; set; }
        public Nullable<int> AnWorkflowElapsedId { get; set; }
        public Nullable<System.DateTime> AdTimeIns { get; set; }
        public Nullable<int> AnUserIns { get; set; }
        public Nullable<System.DateTime> AdTimeChg { get; set; }
        public Nullable<int> AnUserChg { get; set; }
        public int AnEscalation { get; set; }
        public int AnStorageQid { get; set; }

        public string AcDescription { get; set; }

        public TMnSetClassification AnTop { get; set; }

        public ICollection<TMnSetClassification> InverseAnTop { get; set; }
    }
}
