/*
 * Describes one classification entry as a flat set of settable properties. Several nullable
 * numeric references are paired with matching text fields, such as AnClerk with Clerk and
 * AnWorkflowId with WorkflowName.
 */
namespace LanreVex.WebApi.Contracts
{
    public class Classification
    {
        public int AnQid { get; set; }
        public string AcType { get; set; }
        public string AcTypeDesc { get; set; }
        public int? AnValidValue { get; set; }
        public string AcValidType { get; set; }
        public string ValidTypeText { get; set; }
        public int? AnClerk { get; set; }
        public string Clerk { get; set; }
        public string AcNote { get; set; }
        public string AcDocKind { get; set; }
        public string DocKindText { get; set; }
        public int? AnWorkflowId { get; set; }
        public string WorkflowName { get; set; }
        public string AcMarked { get; set; }
        public int? AnTopId { get; set; }
        public string TopName { get; set; }
        public string AcDescription { get; set; }
        /// <summary>
        /// Unlike the nullable references above, AnEscalation, AnStorageQid and Level are plain
        /// ints that read 0 when unset.
        /// </summary>
        public int AnEscalation { get; set; }
        public string StorageName { get; set; }
        public int AnStorageQid { get; set; }
        public int Level { get; set; }
        public string GroupId { get; set; }
        public bool IsGroup { get; set; }
        /// <summary>
        /// Both permission flags default to false when not assigned.
        /// </summary>
        public bool PermissionSelect { get; set; }
        public bool PermissionUpdate { get; set; }
    }
}
