/*
 * Maps account-setting view rows to SetAccountResponse objects as a deferred query.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions
{
	public static class VHeSetAccountExtensions
	{
		public static IQueryable<SetAccountResponse> ToSetAccountResponseModels(this IQueryable<VHeSetAccount> setSubjBanks)
		{
			// PermitPost is true only when acPermitPost equals "T" exactly. Null, "t" or any other
			// value gives false.
			return setSubjBanks.Select(q => new SetAccountResponse
			{
				Account = q.acAcct,
				Name = q.acName,
				PermitPost = q.acPermitPost == "T",
				SubjAcct = q.acSubjAcct

			});
		}
	}
}
