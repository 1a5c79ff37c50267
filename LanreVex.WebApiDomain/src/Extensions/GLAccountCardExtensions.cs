/*
 * Maps general-ledger account card rows to AccountCard response objects inside the query. The
 * method returns an IQueryable, so nothing runs until the caller enumerates it, and the mapping
 * becomes part of whatever query the source represents.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;


namespace LanreVex.WebApiDomain.Extensions
{
	public static class GLAccountCardExtensions
	{
		public static IQueryable<AccountCard> ToResponseModels(this IQueryable<GLAccountCard> pheResults)
		{
			// Every field is copied one to one except anValBalance, which is computed per row as
			// anValDebit minus anValCredit. For example, 150 and 40 give 110.
			return pheResults.Select(q => new AccountCard
			{
				acKey = q.acKey,
				adDate = q.adDate,
				acShortDocName = q.acShortDocName,
				acName2 = q.acName2,
				acName3 = q.acName3,
				anNo = q.anNo,
				acAcct = q.acAcct,
				acName = q.acName,
				acContraAcct = q.acContraAcct,
				acSubject = q.acSubject,
				acDoc = q.acDoc,
				adDateDoc = q.adDateDoc,
				acLinkDoc = q.acLinkDoc,
				acNote = q.acNote,
				acCurrency = q.acCurrency,
				anFxRate = q.anFxRate,
				anDebit = q.anDebit,
				anCredit = q.anCredit,
				acDept = q.acDept,
				acCostDrv = q.acCostDrv,
				acForeignDoc = q.acForeignDoc,
				adDateDue = q.adDateDue,
				adDateVAT = q.adDateVAT,
				acPrimCurrency = q.acPrimCurrency,
				anValDebit = q.anValDebit,
				anValCredit = q.anValCredit,
				anValBalance = q.anValDebit - q.anValCredit,
				anClerk = q.anClerk,
				acKeyView = q.acKeyView,
				anSection = q.anSection,
				acFormName = q.acFormName,
				anNoByYear = q.anNoByYear,
				anQIdGDPRLogS = q.anQIdGDPRLogS
			});
		}
	}
}
