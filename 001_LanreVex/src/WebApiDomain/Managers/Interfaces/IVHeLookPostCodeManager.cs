/*
 * Declares post code lookups: the full query, a paged variant, a filter by search text, country
 * and localization code, and a materialized list for lookups.
 */
using System.Collections.Generic;
using System.Linq;
using SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHeLookPostCodeManager
	{
		IQueryable<VHeLookPostCode> Get();
		PagedResult<VHeLookPostCode> Get(PagedRequest data);
		IQueryable<VHeLookPostCode> GetFiltered(string search, string country, Code localization);
		List<VHeLookPostCode> GetFilteredLookupItems(string search);
	}
}
