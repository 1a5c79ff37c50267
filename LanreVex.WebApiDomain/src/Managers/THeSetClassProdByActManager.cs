/*
 * Exposes every THeSetClassProdByAct row as an unfiltered, unordered deferred query over the
 * context's entity set.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
	public class THeSetClassProdByActManager : BaseManager<THeSetClassProdByAct>, ITHeSetClassProdByActManager
	{
		public THeSetClassProdByActManager(PantheonDbContext context) : base(context)
		{
		}

		IQueryable<THeSetClassProdByAct> ITHeSetClassProdByActManager.Get()
		{
			return DbEntitySet;
		}
	}
}
