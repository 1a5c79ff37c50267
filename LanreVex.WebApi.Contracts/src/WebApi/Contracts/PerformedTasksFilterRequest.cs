/*
 * Filter criteria for performed tasks. Every member is optional, and each defaults to null.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class PerformedTasksFilterRequest
    {
        public string CaseNumber { get; set; }

        /// <summary>
        /// Both a single Subject and a Subjects list exist, and this class does not merge them.
        /// </summary>
        public string Subject { get; set; }
        public List<string> Subjects { get; set; }

        public int? Organizer { get; set; }

        public List<string> Cases { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public string Keyword { get; set; }

        public string Item { get; set; }
    }
}
