/*
 * Returns true only when the first system parameter row in the super-user context has AcIsHostDb
 * equal to "T". Returns false when that table is empty.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers;
public class TPaSysParamSysSuperManager : ITPaSysParamSysSuperManager
{
	private readonly SuperUserDbContext _context;

	public TPaSysParamSysSuperManager(SuperUserDbContext context)
	{
		_context = context;
	}

	public bool IsHostDb()
	{
		return _context.TPaSysParamSys.Select(x => x.AcIsHostDb == "T").FirstOrDefault();
	}
}
