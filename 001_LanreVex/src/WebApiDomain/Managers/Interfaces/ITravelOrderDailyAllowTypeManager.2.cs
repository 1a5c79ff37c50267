using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	/// <summary>
	/// Lookup of daily allowance types, used to resolve the amount for a given date.
	/// </summary>
	public interface ITravelOrderDailyAllowTypeManager
	{
		/// <summary>
		/// Vraća listu vrsta dnevnica živa
		/// </summary>
		/// <param name="searchTerm">Ključ dnevnice</param>
		IQueryable<VHrSetTrvl> Get(string searchTerm);

		/// <summary>
		/// Single daily allowance type found by a search term, where Get returns every match.
		/// </summary>
		VHrSetTrvl GetByDailyAllow(string searchTerm);

		/// <summary>
		/// The amount depends on the start date as well as the allowance, so the same allowance can
		/// yield different amounts for different dates.
		/// </summary>
		TravelOrderDailyAllowAmount GetDailyAllowAmount(string dailyAllow, DateTime dateTimeFrom);
	}
}
