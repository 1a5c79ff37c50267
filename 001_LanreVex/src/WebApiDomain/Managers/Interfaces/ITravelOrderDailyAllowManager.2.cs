using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	/// <summary>
	/// Upravljanje dnevnicama putnog naloga
	/// </summary>
	public interface ITravelOrderDailyAllowManager
	{
		/// <summary>
		/// Vraća listu dnevnica putnih naloga
		/// </summary>
		/// <param name="acKey">Ključ putnog naloga</param>
		IQueryable<VRwTrvlItemDailyAllow> Get(string acKey);

		/// <summary>
		/// Vraća dnevnicu putnog naloga
		/// </summary>
		/// <param name="anQid">Ključ dnevnice</param>
		VRwTrvlItemDailyAllow Get(int anQid);

		/// <summary>
		/// Dodavanje dnevnica putnog naloga
		/// </summary>
		/// <param name="dailyAllow">Model dnevnice putnog naloga</param>
		/// <param name="userId">Korisnik</param>
		int Add(TravelOrderDailyAllow dailyAllow, int userId);

		/// <summary>
		/// Uređivanje dnevnica putnog naloga
		/// </summary>
		/// <param name="dailyAllow">Model dnevnice putnog naloga</param>
		/// <param name="userId">Korisnik</param>
		SpExecResult Update(TravelOrderDailyAllow dailyAllow, int userId);

		/// <summary>
		/// Uređivanje dnevnica
		/// </summary>
		SpExecResult Update(IEnumerable<TravelOrderDailyAllow> dailyAllows, int userId);

		/// <summary>
		/// Brisanje dnevnice putnog naloga
		/// </summary>
		/// <param name="qId">Ključ dnevnice</param>
		/// <param name="currentUserId"></param>
		SpExecResult Delete(int qId, int currentUserId);

		/// <summary>
		/// Returns an int, unlike Update and Delete, which return SpExecResult.
		/// </summary>
		int AddManual(TravelOrderDailyAllow dailyAllow, int userId);

		/// <summary>
		/// Takes a distance item instead of a daily allowance model and no user id.
		/// </summary>
		int AddFromDistance(TravelOrderDistance distanceToAdd);

		/// <summary>
		/// Cost view of the daily allowances for one travel order, returned as an enumerable rather
		/// than a query.
		/// </summary>
		IEnumerable<TravelOrderCostDailyAllow> GetCostDailyAllow(string acKey);
	}
}
