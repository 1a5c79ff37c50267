/*
 * Projects rows of the VHePayOrder view into PayOrderResponse objects as a composable query,
 * renaming many columns to response names.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class VHePayOrderOPBankExtensions
    {
        public static IQueryable<PayOrderResponse> ToResponseModels(this IQueryable<VHePayOrder> payOrders)
        {
            // Several fields come from columns with different names. SubjectAddress is
            // AcCreditor3, SubjectTrn is AcCreditorAcct1, PayPurpose is AcPayPurpose2,
            // Designation1 and Designation2 are AcDebtorAcct3 and AcCreditorAcct3, and CreatedDate
            // and ModifiedDate are the insert and change times. A change to what those view
            // columns hold therefore changes these response fields.
            return payOrders.Select(q => new PayOrderResponse
            {
                AcKey = q.AcKey,
                AcKeyView = q.AcKeyView,
                AcKeyLinkView = q.AcLnkKeyView,
                BankNo = q.AnBankNo,
                DateApprove = q.AdDateOfAppr,
                DocType = q.AcDocType,
                Date = q.AdDate,
                DateDue = q.AdDateDue,
                Place = q.AcPlaceDate,
                Subject = q.AcSubject,
                SubjectAddress = q.AcCreditor3,
                SubjectTrn = q.AcCreditorAcct1,
                PayPurpose = q.AcPayPurpose2,
                Name2 = q.AcName2,
                Amount = q.AnAmount,
                Currency = q.AcCurrency,
                Type = q.AcType,
                Status = q.AcStatus,
                Priority = q.AcPriority,
                Grouped = q.AcGrouped,
                Designation1 = q.AcDebtorAcct3,
                Designation2 = q.AcCreditorAcct3,
                CreatedDate = q.AdTimeIns,
                ModifiedDate = q.AdTimeChg,
                LnkKey = q.AcLnkKey
            });
        }

    }
}
