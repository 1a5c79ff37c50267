/*
 * Declares one query returning all pay reference template rows.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	public interface IVHeSetPayRefTemplateManager
	{
		IQueryable<VHeSetPayRefTemplate> Get();
	}
}
