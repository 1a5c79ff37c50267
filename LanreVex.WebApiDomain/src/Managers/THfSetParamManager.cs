/*
 * Reads the setup-parameter row through the base manager's entity set.
 */
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THfSetParamManager : BaseManager<THfSetParam>, ITHfSetParamManager
	{
		public THfSetParamManager(PantheonDbContext context) : base(context) { }
		/// <summary>
		/// Function to get the setup parameters
		/// </summary>
		/// <returns></returns>
		public THfSetParam Get()
		{
			// Returns the first row with no ordering, or null if the table is empty; when several
			// rows exist, which one comes back is not fixed.
			return DbEntitySet.FirstOrDefault();
		}

	}
}
