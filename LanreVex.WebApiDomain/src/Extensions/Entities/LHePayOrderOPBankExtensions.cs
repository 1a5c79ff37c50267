/*
 * Maps payment-order bank account rows to PayOrderBankAccountResponse objects, one per input, in
 * input order. The Select runs over IEnumerable, so the mapping is deferred and runs again in
 * memory each time the result is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class LHePayOrderOPBankExtensions
    {
        public static IEnumerable<PayOrderBankAccountResponse> ToResponseModels(this IEnumerable<LHePayOrderOPBank> accounts)
        {
            // UsePriority is true only when AcUsePriority is exactly "T". Any other value, such as
            // "F", lowercase "t", padded text or null, maps to false.
            return accounts.Select(q => new PayOrderBankAccountResponse
            {
                BankNo = q.AnNo,
                Bank = q.AcBank,
                Trn = q.AcTr,
                Currency = q.AcCurrency,
                Priority = q.AcPriority,
                UsePriority = q.AcUsePriority == "T",
                LastDate = q.AdDate,
                InitialState = q.AnZacSt,
                Payment = q.AnIzplacila,
                FinalState = q.AnStanje,
                Sent = q.AnSent,
                Selected = q.AnSelected,
                BlokStatus = q.AcBlocked
            });
        }

    }
}
