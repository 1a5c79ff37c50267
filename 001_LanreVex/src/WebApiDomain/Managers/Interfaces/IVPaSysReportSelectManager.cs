using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	/// <summary>
	/// Upravljanje vezama za ispis izvještaja
	/// </summary>
	public interface IVPaSysReportSelectManager
	{
		/// <summary>
		/// Vraća listu veza za ispis izvještaja po listi obrazaca
		/// </summary>
		IQueryable<VPaSysReportSelect> GetByFormNames(List<string> formNames);
	}
}
