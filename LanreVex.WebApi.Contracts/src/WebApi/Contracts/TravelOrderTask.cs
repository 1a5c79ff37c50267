/*
 * Workflow task for a document: task and user ids, the document key and Qid, a comment, allowed
 * actions and a completion flag.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class TravelOrderTask
    {
        public int TaskId { get; set; }
        public int TaskUserId { get; set; }
        public string DocumentKey { get; set; }
        public int DocumentQid { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Null unless set, with no default empty list.
        /// </summary>
        public List<string> AvailableActions { get; set; }
        public int WorkflowInstanceKey { get; set; }
        public string TaskType { get; set; }
        public bool IsCompleted { get; set; }
    }
}
