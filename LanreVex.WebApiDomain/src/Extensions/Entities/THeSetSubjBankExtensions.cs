/*
 * Reads subject bank accounts from a queryable source into PayOrderSubjectBankResponse objects.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class THeSetSubjBankExtensions
    {
        public static IEnumerable<PayOrderSubjectBankResponse> ToResponseModels(this IQueryable<THeSetSubjBank> payOrders)
        {
            // ToList runs the query immediately and returns a materialized list. IbanPrefix,
            // SwiftCode and BankAccountNo23 keep their defaults, unlike in the view-based mapper.
            return payOrders.Select(q => new PayOrderSubjectBankResponse
            {
                BankNo = q.AnNo,
                BankName = q.AcBank,
                BankAccountNo1 = q.AcBnkAcctNo1,
                BankAccountNo2 = q.AcBnkAcctNo2,
                BankAccountNo3 = q.AcBnkAcctNo3
            }).ToList();
        }

    }
}
