/*
 * Maps subject approval assignments as a deferred sequence, and a single approval set as one
 * object.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class THeSetSubjApprovalExtensions
    {
        /// <summary>
        /// Deferred in-memory mapping with one model per input row. DateFrom and DateTo pass
        /// through as stored, and nothing checks their order.
        /// </summary>
        public static IEnumerable<SubjectSetApprovalModel> ToResponseModels(this IEnumerable<THeSetSubjApproval> subjApprovals)
        {
            return subjApprovals.Select(q => new SubjectSetApprovalModel
            {
                AnQid = q.AnQid,
                SetApprovalId = q.AnQIdSetApproval,
                SubjectId = q.AcSubject,
                DateFrom = q.AdDateFrom,
                DateTo = q.AdDateTo,
                Note = q.AcNote
            });
        }

        /// <summary>
        /// Direct copy of one entity with no related rows included. Subject assignments are mapped
        /// separately by the method above.
        /// </summary>
        public static SetApprovalModel ToResponseModel(this THeSetApproval setApproval)
        {
            return new SetApprovalModel
            {
                AnQid = setApproval.AnQid,
                Type = setApproval.AcType,
                Note = setApproval.AcNote,
                AdValidFrom = setApproval.AdValidFrom,
                AdValidTo = setApproval.AdValidTo
            };
        }


    }
}
