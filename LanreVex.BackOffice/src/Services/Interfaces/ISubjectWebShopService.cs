/*
 * Declares how a subject's web shops are listed by subjectId, saved, and deleted by anQid.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
	public interface ISubjectWebShopService
	{
		Task<IEnumerable<ECommerceWebShop>> GetWebShopsAsync(string subjectId);
		Task<StatusResponse> SaveAsync(ECommerceWebShop model);
		Task<StatusResponse> DeleteAsync(int anQid);
	}
}
