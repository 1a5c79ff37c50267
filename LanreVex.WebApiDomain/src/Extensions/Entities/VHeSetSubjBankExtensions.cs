/*
 * Projects subject bank view rows into PayOrderSubjectBankResponse objects as a composable query,
 * including the IBAN prefix and SWIFT code.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class VHeSetSubjBankExtensions
    {
        public static IQueryable<PayOrderSubjectBankResponse> ToSubjectBankResponseModels(this IQueryable<VHeSetSubjBank> setSubjBanks)
        {
            // The four account numbers are trimmed of surrounding whitespace, so "123  " becomes
            // "123". BankAccountNo23 is read from its own column rather than built from the second
            // and third numbers.
            return setSubjBanks.Select(q => new PayOrderSubjectBankResponse
            {
                BankNo = q.AnNo,
                BankName = q.AcBank,
                IbanPrefix = q.AcIBAN,
                SwiftCode = q.AcSWIFTCode,
                BankAccountNo1 = q.AcBnkAcctNo1.Trim(),
                BankAccountNo2 = q.AcBnkAcctNo2.Trim(),
                BankAccountNo3 = q.AcBnkAcctNo3.Trim(),
                BankAccountNo23 = q.AcBnkAcctNo23.Trim()
            });
        }



    }
}
