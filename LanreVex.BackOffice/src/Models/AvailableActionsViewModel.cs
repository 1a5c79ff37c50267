/*
 * Describes the workflow actions a task user can take. It also names the page element ids for the
 * subject and the comment.
 */
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class AvailableActionsViewModel
    {
        public int TaskId { get; set; }
        public int TaskUserId { get; set; }
        public string SubjectElementId { get; set; }
        public string DocumentAcKey { get; set; }
        /// <summary>
        /// Nullable, unlike TaskId and TaskUserId, so a document may be referenced by AcKey alone.
        /// </summary>
        public int? DocumentQId { get; set; }
        public bool IsEditForm { get; set; }
        public string CommentElementId { get; set; }
        public List<string> AvailableActions { get; set; }
    }
}
