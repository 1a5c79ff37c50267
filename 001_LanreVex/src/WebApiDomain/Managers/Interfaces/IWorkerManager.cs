using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	/// <summary>
	/// Upravljanje zaposlenicima
	/// </summary>
	public interface IWorkerManager
	{
		/// <summary>
		/// Vraća listu zaposlenika
		/// </summary>
		IQueryable<VHrLookEmployedFrom> GetWorkers();
	}
}
