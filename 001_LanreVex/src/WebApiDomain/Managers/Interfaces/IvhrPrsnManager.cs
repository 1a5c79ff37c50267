using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	/// <summary>
	/// Upravljanje zaposlenicima
	/// </summary>
	public interface IvhrPrsnManager
	{
		/// <summary>
		/// Single employee by string id.
		/// </summary>
		VhrPrsn GetById(string id);

		/// <summary>
		/// Vraća listu zaposlenika za lookup
		/// </summary>
		/// <param name="searchTerm">Pretraga zaposlenika</param>
		/// <param name="getActiveWorkersOnly">vraća samo aktivne radnike</param>
		/// <param name="isMobile">kod mobile se prosljeđuje true; učitava se samo ime i prezime; uspoređuje se nepromijenjeni oblik i promijenjeni oblik po setRef checkbox-u</param>
		object GetWorkersLookupItems(string searchTerm = "", bool getActiveWorkersOnly = false, bool isMobile = false);

		/// <summary>
		/// Vraća listu svih radnika u bazi za lookup analizu
		/// </summary>
		/// <param name="searchTerm">Pretraga zaposlenika</param>
		/// <returns></returns>
		IEnumerable<LookupItemResponse> GetAllWorkers(string searchTerm = "");

		/// <summary>
		/// Vraća listu svih radnika za lookup koje gledam ili koji se koriste u filterima
		/// </summary>
		/// <param name="worker">key radnika iz logiranog korisnika</param>
		/// <param name="userId">UserID iz logiranog korisnika</param>
		/// <param name="searchTerm">Pretraga zaposlenika</param>
		object GetLeaderWorkersLookupItems(string worker, int userId, string searchTerm = "");

		/// <summary>
		/// Vraća listu zaposlenika za filtre zaposlenika
		/// </summary>
		List<EmployeeFilterData> GetFilterDropdownData(string worker = null, int? userId = null,
			bool personOnlyLeader = false, bool hasOwnDataPermission = false, bool setAvatar = false);

		/// <summary>
		/// Vraća listu zaposlenika za straničenje
		/// </summary>
		/// <param name="data">lista zaposlenika po straničenju</param>
		PagedResult<VhrPrsn> GetAll(EmployeePagedRequest data);

		/// <summary>
		/// Vraća listu zaposlenika za evaluaciju
		/// </summary>
		IEnumerable<VhrPrsn> GetWorkersForEvaluation();

		/// <summary>
		/// Absence check for many workers at once; it returns a materialized list of employees.
		/// </summary>
		List<VhrPrsn> AbsenceControlForWorkers(List<string> workers);
	}
}
