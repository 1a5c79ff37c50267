/*
 * Binds the base manager to price-category rows, adding nothing beyond the context constructor.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetSubjPriceCategManager : BaseManager<THeSetSubjPriceCateg>, ITHeSetSubjPriceCategManager
    {
		public THeSetSubjPriceCategManager(PantheonDbContext context) : base(context)
		{
		}
    }
}
