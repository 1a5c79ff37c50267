/*
 * Lists users sorted by title. ActivateUser sets AcActive to "T" on the tracked user and returns
 * false for an unknown id. It leaves saving to the context's owner.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers;

public class TPaUserManager : BaseManager<TPaUser>, ITPaUserManager
{
    public TPaUserManager(PantheonDbContext context) : base (context)
    {
    }
	public IQueryable<TPaUser> Get()
	{
		return DbEntitySet.OrderBy(x => x.AcTitle);
	}

	public bool ActivateUser(int userId)
	{
		var user = Get().Where(x => x.AnUserId == userId).FirstOrDefault();

		if (user == null)
		{
			return false;
		}

		user.AcActive = "T";

		return true;
	}
}
