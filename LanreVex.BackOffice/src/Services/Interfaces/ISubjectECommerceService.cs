/*
 * Declares the e-commerce parameter operations for a subject, covering listing, saving and
 * deleting. It also declares the lookup sources used by those parameters, such as Ep data, stored
 * procedures and mailbox values.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
	public interface ISubjectECommerceService
	{
		Task<IEnumerable<ECommerceParam>> GetECommerceParamsAsync(string subjectId);
		Task<StatusResponse> SaveAsync(ECommerceParam model);
		Task<StatusResponse> DeleteAsync(int anQid);
		Task<IEnumerable<LookupItemResponse>> GetPoslDogAsync();
		/// <summary>
		/// This is the only synchronous member of the interface; it returns the lookups directly
		/// instead of a Task.
		/// </summary>
		IEnumerable<LookupItemResponse> GetMnMailboxParams();
		Task<IEnumerable<LookupItemResponse>> GetPAStoredProcAsync();
		Task<IEnumerable<LookupItemResponse>> GetEpData(string epType);
		/// <summary>
		/// The unfiltered form of GetEpData: it takes no epType.
		/// </summary>
		Task<IEnumerable<LookupItemResponse>> GetAllEpData();
		Task<IEnumerable<LookupItemResponse>> GetMnMailBoxDropdownValues(string searchTerm = "");
	}
}
