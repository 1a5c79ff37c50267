using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	/// <summary>
	/// Upravljanje troškovima putnog naloga
	/// </summary>
	public interface ITravelOrderExpenseManager
	{
		/// <summary>
		/// Vraća listu troškova putnog naloga po ključu
		/// </summary>
		/// <param name="acKey">Ključ putnog naloga</param>
		/// <param name="anNo">Redni broj</param>
		IQueryable<VRwTrvlItemExp> Get(string acKey, int anNo);

		/// <summary>
		/// Returns expenses for every ordinal number of the order, where Get(acKey, anNo) returns
		/// those of a single item.
		/// </summary>
		IQueryable<VRwTrvlItemExp> GetAll(string acKey);

		/// <summary>
		/// Vraća trošak putnog naloga po ključu
		/// </summary>
		/// <param name="qId">Ključ troška</param>
		VRwTrvlItemExp Get(int qId);

		/// <summary>
		/// Dodavanje troška putnog naloga
		/// </summary>
		/// <param name="expense">Model troška putnog naloga</param>
		/// <param name="userId">Id korisnika</param>
		SpExecResult Add(TravelOrderExpense expense, int userId);

		/// <summary>
		/// Uređivanje troška putnog naloga
		/// </summary>
		/// <param name="expense">Model troška putnog naloga</param>
		/// <param name="userId">Id korisnika</param>
		SpExecResult Update(TravelOrderExpense expense, int userId);

		/// <summary>
		/// Uređivanje troška putnog naloga
		/// </summary>
		SpExecResult Update(IEnumerable<TravelOrderExpense> expenses, int userId);

		/// <summary>
		/// Brisanje troška putnog naloga
		/// </summary>
		/// <param name="qId">Ključ troška</param>
		/// <param name="currentUserId">ID korisnika</param>
		SpExecResult Delete(int qId, int currentUserId);
	}
}
