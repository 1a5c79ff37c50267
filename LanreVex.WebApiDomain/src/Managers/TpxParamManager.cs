/*
 * Get returns the first parameter row, or null. Update stamps the changing user id and the current
 * UTC time on the model, then marks it modified for the next save.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers;

public class TpxParamManager : BaseManager<TPxSetParam>,
									ITpxParamManager
{
	public TpxParamManager(PantheonDbContext context) : base(context)
	{
	}

	public TPxSetParam? Get()
	{
		return DbEntitySet.FirstOrDefault();
	}

	public void Update(TPxSetParam model, int userId)
	{
		model.AnUserChg = userId;
		model.AdTimeChg = DateTime.UtcNow;

		DbEntitySet.Update(model);
	}
}
