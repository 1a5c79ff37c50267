using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	/// <summary>
	/// Upravljanje statusima zaposlenika
	/// </summary>
	public interface IVHrSetPrsnStatusManager
	{
		/// <summary>
		/// Vraća listu statusima zaposlenika
		/// </summary>
		IQueryable<VHrSetPrsnStatus> Get();

		/// <summary>
		/// Vraća listu statusa zaposlenika za filtre zaposlenika
		/// </summary>
		List<EmploymentStatusFilterData> GetFilterDropdownData();


	}
}
