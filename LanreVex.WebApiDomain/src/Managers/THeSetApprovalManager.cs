/*
 * Returns all approval settings ordered by AnQid; because Get is public, it can be called on the
 * class as well as through the interface.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq.Expressions;

namespace LanreVex.WebApiDomain.Managers
{
	public class THeSetApprovalManager : BaseManager<THeSetApproval>, ITHeSetApprovalManager
	{
		public THeSetApprovalManager(PantheonDbContext context) : base(context)
		{
		}

		public IQueryable<THeSetApproval> Get()
		{
			return DbEntitySet.OrderBy(s => s.AnQid);
		}
	}
}
