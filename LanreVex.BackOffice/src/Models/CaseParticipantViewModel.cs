/*
 * Case participant row: ids, case number, subject and address details, share of costs, position,
 * and timestamps.
 */
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class CaseParticipantViewModel
    {
        public int Id { get; set; }
        public string CaseNumber { get; set; }
        public string CaseNumberView { get; set; }
        public string CostDrv { get; set; }
        public string Subject { get; set; }
        public int SubjectId { get; set; }
        public string SubjType { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Nullable, so a participant with no share of costs set is distinct from one with a 0
        /// share.
        /// </summary>
        public decimal? ShareOfCosts { get; set; }
        public int Position { get; set; }
        public DateTime? DateCreated { get; set; }
        public DateTime? DateModified { get; set; }

        public List<PaCostDrv> PaCostDrv { get; }
    }
}
