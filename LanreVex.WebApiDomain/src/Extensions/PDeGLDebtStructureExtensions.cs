/*
 * Converts debt-structure result rows into DebtStructureResponse objects, renaming the subject
 * fields and copying the period amounts.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions
{
	public static class PDeGLDebtStructureExtensions
	{
		public static IList<DebtStructureResponse> ToResponseModels(this IEnumerable<PDeGLDebtStructureResult> debtsList)
		{
			// ToList runs the projection at once, so the returned list no longer depends on the
			// source sequence. PeriodSumAmt is copied as supplied and is not recomputed from the
			// ten period amounts.
			return debtsList.Select(q => new DebtStructureResponse
			{
				SubjectId = q.AcSubject,
				SubjectName = q.AcSubjectName,
				SubjectName2 = q.AcSubjectName2,
				Due = q.Due,
				Period1Amt = q.Period1Amt,
				Period2Amt = q.Period2Amt,
				Period3Amt = q.Period3Amt,
				Period4Amt = q.Period4Amt,
				Period5Amt = q.Period5Amt,
				Period6Amt = q.Period6Amt,
				Period7Amt = q.Period7Amt,
				Period8Amt = q.Period8Amt,
				Period9Amt = q.Period9Amt,
				Period10Amt = q.Period10Amt,
				PeriodSumAmt = q.PeriodSumAmt
			}).ToList();
		}
	}
}
