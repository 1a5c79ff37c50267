/*
 * Returns the templates of a form that belong to the user or are marked public ("T"). A template
 * matches when its form name equals the given name or contains it. Results are sorted by template
 * name.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers;

public class TPaUserTemplateManager : BaseManager<TPaUserTemplate>, ITPaUserTemplateManager
{
	public TPaUserTemplateManager(PantheonDbContext context) : base(context)
	{ }

	public IQueryable<TPaUserTemplate> GetByFormName(string name, int userId)
	{
		return DbEntitySet
				.Where(x => (x.AnUserId == userId || x.AcPublicUse == "T") &&
							(x.AcFormName == name || x.AcFormName.Contains(name)))
				.OrderBy(o => o.AcName);
	}
}
