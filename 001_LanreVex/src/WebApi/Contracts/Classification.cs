/*
 * Carries one classification row as plain settable properties with no logic of its own. Most codes
 * travel with a matching display text (AcType with AcTypeDesc, AcDocKind with DocKindText,
 * AnWorkflowId with WorkflowName), and nothing here keeps each pair in step.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Libs;
using System.Dynamic;

namespace LanreVex.WebApi.Contracts
{
    public class Classification
    {
        public int AnQid { get; set; }
        public string AcType { get; set; }
        public string AcTypeDesc { get; set; }
        /// <summary>
        /// Nullable, unlike AnQid, so an absent value stays null rather than reading as 0.
        /// </summary>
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
    }
}
