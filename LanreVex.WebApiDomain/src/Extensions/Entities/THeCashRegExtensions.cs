using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class THeCashRegExtensions
    {
        public static CashRegDocument ToDocumentModel(this THeCashReg cashReg)
        {
            // Payment method name and clerk name fall back to an empty string when their
            // navigation is null, and a null Anclerk becomes 0. Items are wrapped with AsQueryable
            // so that the queryable item mapper can be reused, which also sorts them by AnNo.
            return new CashRegDocument
            {
                AcKey = cashReg.Ackey,
                Type = cashReg.Actype,
                Value = cashReg.Anvalue,
                Paid = cashReg.Anpaid,
                Refund = cashReg.Anrefund,
                Currency = cashReg.Accurrency,
                DocumentType = cashReg.Acdoctype,
                Status = cashReg.AcStatus,
                Date = cashReg.Addate,
                Doc1 = cashReg.Acdoc1,
                Doc2 = cashReg.Acdoc2,
                DateDoc1 = cashReg.Addatedoc1,
                DateDoc2 = cashReg.Addatedoc2,
                SubjectId = cashReg.Acsubject,
                PaymentMethodId = cashReg.Acpaymethod,
                PaymentMethod = cashReg.AcpaymethodNavigation == null ? string.Empty : cashReg.AcpaymethodNavigation.AcName,
                Note = cashReg.Acnote,
                ClerkId = cashReg.Anclerk.GetValueOrDefault(),
                Clerk = cashReg.AnclerkNavigation == null ? string.Empty : cashReg.AnclerkNavigation.AcWorker,
                Items = cashReg.THeCashRegItem.AsQueryable().ToResponseModels()
            };
        }

        /// <summary>
        /// When ddw is 2 and acSubject is not null, SubjectOrPaymentMethod is the subject. In every
        /// other case, including a null ddw, it is NacinPlacNaziv.
        /// </summary>
        public static IQueryable<CashReportResponse> ToReportResponseModels(this IQueryable<CashReportDb> list, int? ddw)
        {
            // Saldo is Prejemek minus Izdatek for each row. For example, 150 and 40 give 110.
            return list.Select(q => new CashReportResponse
            {
                Prejemek = q.Prejemek,
                Izdatek = q.Izdatek,
                Saldo = q.Prejemek - q.Izdatek,
                Currency = q.acCurrency,
                acSubject = q.acSubject,
                acPayMethod = q.acPayMethod,
                NacinPlacNaziv = q.NacinPlacNaziv,
                acKey = q.acKey,
                acLinkDoc = q.acLinkDoc,
                SubjectOrPaymentMethod = ddw == 2 && q.acSubject != null ? q.acSubject : q.NacinPlacNaziv
            });
        }

        /// <summary>
        /// A deferred one-to-one copy that renames anQId to QId and drops the ac prefixes.
        /// </summary>
        public static IEnumerable<CashReceipt> ToResponseModels(this IEnumerable<THeSetCashReceipt> list)
        {
            return list.Select(q => new CashReceipt
            {
                QId = q.anQId,
                AcCashReceipt = q.acCashReceipt,
                Acct = q.acAcct,
                CostDrv = q.acCostDrv,
                Dept = q.acDept
            });
        }



    }
}
