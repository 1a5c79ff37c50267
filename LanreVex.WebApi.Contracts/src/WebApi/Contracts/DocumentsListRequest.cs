/*
 * Paged filter for listing documents: extends PagedRequest with list filters, an optional date
 * range, a deleted-items switch and optional single-value lookups.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class DocumentsListRequest : PagedRequest
    {
        /// <summary>
        /// Each list filter may arrive as null when the client sends none.
        /// </summary>
        public List<string> DocTypes { get; set; }
        public string SubjectId { get; set; }
        public List<string> Classifications { get; set; }
        public List<string> Statuses { get; set; }
        public List<string> Users { get; set; }

        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }

        public bool ShowDeleted { get; set; }

        public string CaseNumber { get; set; }

        public List<string> Departments { get; set; }

        public List<string> CostDrvs { get; set; }

        public string Note { get; set; }

        /// <summary>
        /// Id, StorageId and MailBoxId are nullable, so an unset value differs from zero.
        /// </summary>
        public int? Id { get; set; }
        public string GUID { get; set; }
        public string RefNo { get; set; }

        public int? StorageId { get; set; }
        
        public int? MailBoxId { get; set; }
    }
}
