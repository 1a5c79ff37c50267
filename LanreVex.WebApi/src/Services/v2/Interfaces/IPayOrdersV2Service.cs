/*
 * Declares pay order listing, reference lookups, and duplicating or splitting an in-progress pay
 * order. Both operations return a result object whose Problem enum tells the outcome, with split
 * adding a Message.
 */
using LanreVex.WebApi.Contracts;
using static SELTATIX.Contracts.Enums.Localization;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    /// <summary>
    /// None is the first member and so has value 0, which is also the value of Problem on a newly
    /// created result.
    /// </summary>
    public enum PayOrderDuplicateProblem
    {
        None,
        NotFound,
        NotInProgress
    }

    public enum PayOrderSplitProblem
    {
        None,
        NotFound,
        NotInProgress,
        /// <summary>
        /// InvalidAmounts and InvalidDates exist only for splits, since only a split takes a
        /// request with its own values.
        /// </summary>
        InvalidAmounts,
        InvalidDates
    }

    public class PayOrderDuplicateServiceResult
    {
        public PayOrderDuplicateProblem Problem { get; set; }
        public PayOrder PayOrder { get; set; }
    }

    public class PayOrderSplitServiceResult
    {
        public PayOrderSplitProblem Problem { get; set; }
        /// <summary>
        /// Only the split result carries a message string.
        /// </summary>
        public string Message { get; set; }
        public PayOrderSplitResponse Result { get; set; }
    }

    public interface IPayOrdersV2Service
    {
        PagedResult<PayOrderResponse> GetPayOrders(PayOrderSearchModel search);

        /// <summary>
        /// Code comes from the statically imported Localization type.
        /// </summary>
        IEnumerable<LookupItemResponse> GetOurCompanyReferences(Code userLocalization);

        IEnumerable<LookupItemResponse> GetSubjectReferencesExtended(string subjectId, int? bankNo, Code userLocalization);

        /// <summary>
        /// Both operations identify the pay order by acKey and take the acting userId.
        /// </summary>
        PayOrderDuplicateServiceResult DuplicateInProgressPayOrder(string acKey, int userId);

        PayOrderSplitServiceResult SplitInProgressPayOrder(string acKey, PayOrderSplitRequest request, int userId);
    }
}
