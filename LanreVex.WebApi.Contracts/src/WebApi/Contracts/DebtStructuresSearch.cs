/*
 * Paged search for debt structures at one calculation date. It has switches for buyers and
 * suppliers, filters for account, subject and document types, and five period lengths in days.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class DebtStructuresSearch : PagedRequest
    {
        public DateTime CalcDate { get; set; }
        public string DueType { get; set; }
        public bool IncludeBuyers { get; set; }
        public bool IncludeSuppliers { get; set; }
        public string Account { get; set; }
        public string Account2 { get; set; }
        public string SubjectId { get; set; }
        public IEnumerable<string> DocumentTypeIds { get; set; }
        public int Period1Days { get; set; }
        public int Period2Days { get; set; }
        public int Period3Days { get; set; }
        public int Period4Days { get; set; }
        /// <summary>
        /// There are five period lengths here, while DebtStructureResponse carries ten period
        /// amounts.
        /// </summary>
        public int Period5Days { get; set; }
    }
}
