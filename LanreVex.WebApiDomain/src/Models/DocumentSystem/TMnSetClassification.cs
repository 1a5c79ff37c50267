/*
 * Entity for a classification node in a tree. AnTopId and AnTop point to the parent and
 * InverseAnTop holds the children. Other fields carry the clerk, workflow, storage and escalation
 * values, plus the document types under the node.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models.DocumentSystem
{
    public class TMnSetClassification
    {
        /// <summary>
        /// Both collections start as empty HashSets, so children and document types can be added to
        /// a new node without null checks.
        /// </summary>
        public TMnSetClassification()
        {
            InverseAnTop = new HashSet<TMnSetClassification>();
            this.TPaSetDocType = new HashSet<TPaSetDocType>();
        }

        public int AnQid { get; set; }
        /// <summary>
        /// A nullable parent id: a null value makes this node a root of the tree.
        /// </summary>
        public int? AnTopId { get; set; }
        public string AcType { get; set; }
        public string AcTypeDesc { get; set; }
        public int? AnValidValue { get; set; }
        public string AcValidType { get; set; }
        public int? AnClerk { get; set; }

        [ForeignKey("AnClerk")]
        public VPaSysUsersSelect AnClerkNavigation { get; set; }
        public string AcNote { get; set; }
        public string AcDocKind { get; set; }
        public int? AnCbid { get; set; }
        public int? AnCbtopId { get; set; }
        public int? AnWorkflowId { get; set; }
        [ForeignKey("AnWorkflowId")]
        public TPaWorkflowDefinition AnWorkflowNavigation { get; set; }
        public int? AnWorkflowElapsedId { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        /// <summary>
        /// Non-nullable ints default to 0 on a new instance if never set.
        /// </summary>
        public int AnEscalation { get; set; }
        public int AnStorageQid { get; set; }

        /// <summary>
        /// AnStorageQid is required, so every classification refers to a storage row.
        /// </summary>
        [ForeignKey("AnStorageQid")]
        public TMnStorage TMnStorageNavigation { get; set; }
        public string AcDescription { get; set; }

        public TMnSetClassification AnTop { get; set; }
        public ICollection<TMnSetClassification> InverseAnTop { get; set; }
        public ICollection<TPaSetDocType> TPaSetDocType { get; set; }
    }
}
