/*
 * Declares one query returning linked cash register rows selected by key.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVDeLinkCashRegCashRegManager
	{
		IQueryable<VDeLinkCashRegCashReg> GetByAcKey(string acKey);
	}
}
