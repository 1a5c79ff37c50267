/*
 * Declares a lookup of plan item rows by link key and an optional number.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHfPlanItemSiManager
	{
		IEnumerable<VHfPlanItemSi> GetByAcLnkKeyAndAnNo(string acKey, int? anNo);
	}
}
